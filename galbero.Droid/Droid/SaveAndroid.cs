/*
 * Writes an in-memory stream to a named file in a subfolder of the device's public Downloads
 * directory and returns that file's path. It is registered as the Xamarin.Forms dependency for
 * ISave, so shared code can resolve it through DependencyService.
 */
using System.IO;
using galbero.pdf;
using System;
using Xamarin.Forms;
using Java.IO;
using Android.App;
using Android;
using Android.Content.PM;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.OS;
using Android.Content;
using Android.Webkit;
using Android.Net;

[assembly: Xamarin.Forms.Dependency(typeof(galbero.Droid.SaveAndroid))]

namespace galbero.Droid
{
    public class SaveAndroid : ISave
    {
        public string Save(string fileName, string fileType, MemoryStream stream)
        {
            // The root is the external storage Downloads directory, and the app subfolder is
            // appended below.
            var root = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, Android.OS.Environment.DirectoryDownloads);

            root = Path.Combine(root, "leadmaster");

            // The permission request is only issued here; the rest of the method continues in the
            // same call.
            if (ContextCompat.CheckSelfPermission(Forms.Context, Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                ActivityCompat.RequestPermissions(Forms.Context as Activity, new String[] { Manifest.Permission.WriteExternalStorage }, 9);
            
            var storagePath = new Java.IO.File(root);
            // Mkdirs also creates any missing parent folders.
            storagePath.Mkdirs();

            Java.IO.File file = new Java.IO.File(storagePath, fileName);
            string filepath = file.Path;
            // Any existing file with the same name is removed first, so the new bytes fully
            // replace it.
            if (file.Exists())
            {
                file.Delete();
            }

            try
            {
                FileOutputStream os = new FileOutputStream(file);
                // ToArray copies the whole stream regardless of its current position.
                os.Write(stream.ToArray());
                var f = file.Path;
                os.Flush();
                os.Close();
            }
            catch (Exception e)
            {
                throw;
            }

            return filepath;
        }
    }
}
