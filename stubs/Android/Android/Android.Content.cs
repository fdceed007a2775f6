// Stand-in for Android.Content (Context, ContextWrapper, Intent, ActivityFlags) and
// Android.Content.PM (ConfigChanges, Permission) of Xamarin.Android. StartActivity prints what
// would open: "open: <data uri> (<type>)".
using System;
using System.Collections.Generic;
using Xamarin.Forms.Platform.Android;

namespace Android.Content
{
    public abstract class Context
    {
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => global::Android.App.Application.Context;

        /// <summary>Answers the notification manager for "notification"; null for other services.</summary>
        public virtual object GetSystemService(string name) =>
            name == NotificationService ? global::Android.App.NotificationManager.FromContext(this) : null;

        /// <summary>Prints what would open: the target's data and type (a chooser is looked through).</summary>
        public virtual void StartActivity(Intent intent)
        {
            // Unlike Android, nothing is launched and Flags are ignored. Android throws
            // ActivityNotFoundException when no activity handles the intent and refuses a start
            // from a non-activity context without NewTask; this stub only prints.
            if (intent == null) throw new ArgumentNullException(nameof(intent));
            var target = intent.Action == Intent.ActionChooser && intent.ChooserTarget != null ? intent.ChooserTarget : intent;
            if (target.Data != null || target.Type != null)
                Screen.Line($"open: {target.Data} ({target.Type ?? "no type"})");
            else if (target.ComponentType != null)
                Screen.Line($"start: {target.ComponentType.Name}");
            else
                Screen.Line($"open: {target.Action}");
        }
    }

    public class ContextWrapper : Context
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        global::Android.OS.Bundle _extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, System.Type type) { ComponentType = type; }

        public string Action { get; set; }
        public global::Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        /// <summary>The activity or service class named by Intent(Context, Type).</summary>
        public System.Type ComponentType { get; }
        internal Intent ChooserTarget { get; private set; }

        /// <summary>Null while no extra was put, as on Android.</summary>
        public global::Android.OS.Bundle Extras => _extras;

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, string value) { (_extras ??= new global::Android.OS.Bundle()).PutString(name, value); return this; }

        public string GetStringExtra(string name) => _extras?.GetString(name);

        public Intent SetDataAndType(global::Android.Net.Uri data, string type) { Data = data; Type = type; return this; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser) { ChooserTarget = target };
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString() => $"Intent {{ act={Action} dat={Data} typ={Type} }}";
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Mcc = 0x1,
        Mnc = 0x2,
        Locale = 0x4,
        Touchscreen = 0x8,
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Navigation = 0x40,
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000,
        LayoutDirection = 0x2000,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}
