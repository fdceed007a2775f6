// Stand-in for Android.OS (Bundle, Build.VERSION, BuildVersionCodes, Environment) of Xamarin.Android.
// This machine stands for an Android 9 (API 28) phone whose external storage is a folder here:
// $GALBERO_SDCARD if set, else <system temp>/galbero-sdcard, created as needed.
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public bool ContainsKey(string key) => _values.ContainsKey(key);
        public void PutString(string key, string value) => _values[key] = value;
        public string GetString(string key) => _values.TryGetValue(key, out var v) ? v as string : null;
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        /// <summary>The phone's shared storage: a folder of this machine, created on first use.</summary>
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                var path = System.Environment.GetEnvironmentVariable("GALBERO_SDCARD");
                if (string.IsNullOrEmpty(path))
                    path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "galbero-sdcard");
                System.IO.Directory.CreateDirectory(path);
                return new Java.IO.File(System.IO.Path.GetFullPath(path));
            }
        }

        public static bool IsExternalStorageEmulated => true;
    }
}
