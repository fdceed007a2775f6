// Part of the stand-in for the Xamarin.Forms Android platform: what Forms.Init installs.
// Device.PlatformServices (main thread = the screen's loop, timers on the loop, OpenUri prints
// "open: <uri>", assemblies = those loaded), Device.Info (a 360x640 dp phone), the system resources
// provider that Application's constructor asks DependencyService for, and an in-memory store for
// Application.Properties (kept for one Launcher.Run).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class TextPlatformServices : IPlatformServices
    {
        readonly Looper _looper;

        public TextPlatformServices(Looper looper) { _looper = looper; }

        public bool IsInvokeRequired => Thread.CurrentThread != _looper.Thread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// The theme is always Light, where the Android platform follows the phone's night mode
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _looper.Post(_ => action(), null);

        /// <summary>Animations finish at once (no frames are drawn here).</summary>
        public Ticker CreateTicker() => new InstantTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
            var sb = new StringBuilder(32);
            foreach (var b in bytes) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        /// <summary>Android's sizes in sp.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            if (uri.IsFile) return File.OpenRead(uri.LocalPath);
            using var client = new HttpClient();
            var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage();

        /// <summary>
        /// Only a line is printed: no activity is started for the URI, as the Android platform
        /// would do.
        /// </summary>
        public void OpenUriAction(Uri uri) => Screen.Line("open: " + uri.OriginalString);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => _looper.StartTimer(interval, callback);

        public void QuitApplication() => Screen.Line("app quit");

        /// <summary>
        /// The size is always 0 by 0, whatever the constraints, where the Android platform measures
        /// the native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(0, 0));
    }

    internal sealed class InstantTicker : Ticker
    {
        public override bool SystemEnabled => false;
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    internal sealed class TextDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// These are fixed numbers (1080 / 3 = 360, 1920 / 3 = 640), so layout never sees a
        /// rotation or another display.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    internal sealed class TextSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            // Each key gets an empty Label style, so these styles set no font size or color,
            // unlike the theme-based styles of the Android platform.
            foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                                        Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                resources[key] = new Style(typeof(Label));
            return resources;
        }
    }

    /// <summary>Application.Properties for one run: SavePropertiesAsync keeps a copy here, and the
    /// next App of the same run reads it back.</summary>
    internal sealed class MemoryDeserializer : IDeserializer
    {
        static Dictionary<string, object> s_saved = new Dictionary<string, object>();

        public static void Reset()
        {
            lock (typeof(MemoryDeserializer)) s_saved = new Dictionary<string, object>();
        }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (typeof(MemoryDeserializer))
                return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(s_saved));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (typeof(MemoryDeserializer))
                s_saved = new Dictionary<string, object>(properties);
            return Task.CompletedTask;
        }
    }

    /// <summary>The app's private storage (used by Forms' image cache): a folder of this machine.</summary>
    internal sealed class FolderStorage : IIsolatedStorageFile
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "galbero-app-storage");

        static string Full(string path) => Path.Combine(Root, path.TrimStart('/'));

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
