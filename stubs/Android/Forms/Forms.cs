// Stand-in for the Xamarin.Forms Android platform (assembly Xamarin.Forms.Platform.Android):
// Xamarin.Forms.Forms.Init / Forms.Context and Xamarin.Forms.Platform.Android.FormsApplicationActivity.
// Init installs the platform services of this machine (PlatformServices.cs); LoadApplication hands
// the app to the text screen, which stands in for the renderers.
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool s_registered;

        /// <summary>The activity passed to Init.</summary>
        public static global::Android.Content.Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(global::Android.Content.Context activity, Bundle bundle)
        {
            Context = activity;
            // Load the assemblies the head references (the shared app among them), so that
            // DependencyService finds their [assembly: Dependency] registrations.
            var head = activity?.GetType().Assembly;
            if (head != null)
                foreach (var name in head.GetReferencedAssemblies())
                    try { Assembly.Load(name); } catch { }

            var looper = Screen.Looper ?? Screen.StartWithoutScreen();
            Device.PlatformServices = new TextPlatformServices(looper);
            Device.Info = new TextDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            if (!s_registered)
            {
                s_registered = true;
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(new TextSystemResources());
                DependencyService.RegisterSingleton<IDeserializer>(new MemoryDeserializer());
            }
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        Application _application;

        protected override void OnCreate(Bundle savedInstanceState) => base.OnCreate(savedInstanceState);

        /// <summary>Hands the app to the screen (as the Android platform makes its renderers).</summary>
        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new System.ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
            Screen.Current?.Load(application, this);
        }

        /// <summary>First start after OnCreate: Application.OnStart, as the real activity does.</summary>
        protected override void OnStart()
        {
            base.OnStart();
            _application?.SendStart();
        }

        protected override void OnResume() => base.OnResume();

        protected override void OnNewIntent(global::Android.Content.Intent intent) => base.OnNewIntent(intent);

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [global::Android.Runtime.GeneratedEnum] global::Android.Content.PM.Permission[] grantResults) =>
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }
}
