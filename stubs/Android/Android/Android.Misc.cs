// Stand-ins for small parts of Xamarin.Android: Android.Runtime (GeneratedEnumAttribute,
// ResourceIdManager), Android.Util.Log (writes to standard error only when GALBERO_ANDROID_LOG is
// set, never to the screen), Android.Widget.Toast (prints "toast: <text>"), Android.Webkit.MimeTypeMap,
// Android.Net.Uri and Android.Manifest.Permission.
using System;
using System.Collections.Generic;
using Xamarin.Forms.Platform.Android;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>Nothing to update: there are no library resources here.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Util
{
    public static class Log
    {
        static readonly bool s_toStderr = !string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("GALBERO_ANDROID_LOG"));

        static int Write(string level, string tag, string msg)
        {
            if (s_toStderr) Console.Error.WriteLine($"{level}/{tag}: {msg}");
            // The result is always 0, where Android's Log returns the number of bytes written, and
            // without the variable the message is dropped instead of going to logcat.
            return 0;
        }

        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast
    {
        readonly string _text;

        Toast(string text) { _text = text; }

        /// <summary>
        /// The context and duration are ignored, and Show prints a single line to the text screen
        /// at once, where Android shows a timed popup.
        /// </summary>
        public static Toast MakeText(global::Android.Content.Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Screen.Line("toast: " + _text);
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap
    {
        /// <summary>
        /// Only these twenty extensions are known, so any other extension gives null, where
        /// Android's table is much larger.
        /// </summary>
        static readonly Dictionary<string, string> s_types = new Dictionary<string, string>
        {
            ["pdf"] = "application/pdf",
            ["txt"] = "text/plain",
            ["htm"] = "text/html",
            ["html"] = "text/html",
            ["csv"] = "text/comma-separated-values",
            ["xml"] = "text/xml",
            ["json"] = "application/json",
            ["zip"] = "application/zip",
            ["doc"] = "application/msword",
            ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel",
            ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["ppt"] = "application/vnd.ms-powerpoint",
            ["pptx"] = "application/vnd.openxmlformats-officedocument.presentationml.presentation",
            ["png"] = "image/png",
            ["jpg"] = "image/jpeg",
            ["jpeg"] = "image/jpeg",
            ["gif"] = "image/gif",
            ["mp3"] = "audio/mpeg",
            ["mp4"] = "video/mp4",
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        /// <summary>As android.webkit.MimeTypeMap: the text after the last dot of the last path
        /// segment (query and fragment cut off), or "" when there is none or it has odd characters.</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            int cut = url.IndexOfAny(new[] { '#', '?' });
            if (cut >= 0) url = url.Substring(0, cut);
            var name = url.Substring(url.LastIndexOf('/') + 1);
            int dot = name.LastIndexOf('.');
            if (name.Length == 0 || dot < 0) return "";
            // char.IsLetterOrDigit also accepts non-ASCII letters and digits, which Android's
            // ASCII-only check rejects, so such names give an extension here and "" on Android.
            foreach (var c in name)
                if (!(char.IsLetterOrDigit(c) || "_.-()%".IndexOf(c) >= 0)) return "";
            return name.Substring(dot + 1);
        }

        /// <summary>The MIME type of a lower-case extension, or null when unknown.</summary>
        public string GetMimeTypeFromExtension(string extension) =>
            extension != null && s_types.TryGetValue(extension, out var type) ? type : null;
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string _text;

        Uri(string text) { _text = text; }

        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _text;
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
