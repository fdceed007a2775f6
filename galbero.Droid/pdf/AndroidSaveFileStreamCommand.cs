/*
 * Saves the request's stream to a file in a leadmarket folder and can then open it in an app the
 * user picks. Write errors are not thrown; they are added as error notifications to the returned
 * result, which is already completed because no work is awaited. When launching, the MIME type is
 * looked up from the file's extension so the chooser offers matching apps.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Webkit;
using Java.IO;
using Wibci.LogicCommand;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(galbero.pdf.AndroidSaveFileStreamCommand))]

namespace galbero.pdf
{
    public class AndroidSaveFileStreamCommand : AsyncLogicCommand<SaveFileStreamContext, TaskCommandResult>, ISaveFileStreamCommand
    {
        public override Task<TaskCommandResult> ExecuteAsync(SaveFileStreamContext request)
        {
            TaskCommandResult result = new TaskCommandResult();
            string root = null;
            // Emulated external storage is used when available; otherwise the app's Personal
            // folder is the root.
            if (global::Android.OS.Environment.IsExternalStorageEmulated)
            {
                root = global::Android.OS.Environment.ExternalStorageDirectory.ToString();
            }
            else
                root = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.Personal);

            Java.IO.File storagePath = new Java.IO.File(root + "/leadmarket");
            // Mkdir creates only the last folder level, so the root must already exist.
            storagePath.Mkdir();

            Java.IO.File file = new Java.IO.File(storagePath, request.FileName);
            if (file.Exists())
            {
                file.Delete();
            }

            try
            {
                FileOutputStream os = new FileOutputStream(file);
                os.Write(request.Stream.ToArray());
                os.Flush();
                os.Close();
            }
            catch (Exception ex)
            {
                result.Notification.Add(ex.Message, Wibci.LogicCommand.NotificationSeverity.Error);
            }


            if (request.LaunchFile)
            {
                // If the write failed before the file was created, nothing is launched.
                if (file.Exists())
                {
                    Android.Net.Uri path = Android.Net.Uri.FromFile(file);


                    // For report.pdf the extension is pdf, which the MIME map resolves to
                    // application/pdf.
                    String extension = Android.Webkit.MimeTypeMap.GetFileExtensionFromUrl(Android.Net.Uri.FromFile(file).ToString());
                    MimeTypeMap mimeTypeMap = MimeTypeMap.Singleton;
                    String mimeType = mimeTypeMap.GetMimeTypeFromExtension(extension);//get the mime type

                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(path, mimeType);

                    Xamarin.Forms.Forms.Context.StartActivity(Intent.CreateChooser(intent,"Choose App"));
                }
            }

            return Task.FromResult(result);
        }
    }
}
