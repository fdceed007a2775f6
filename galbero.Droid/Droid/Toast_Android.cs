/*
 * Shows a message as a long Android toast through the application context, registered as the
 * Xamarin.Forms dependency for the shared Toast interface.
 */
using galbero.Interface;
using Android.App;

[assembly: Xamarin.Forms.Dependency(typeof(galbero.Droid.Toast_Android))]

namespace galbero.Droid
{
   public class Toast_Android : galbero.Interface.Toast
    {
        public   void Show(string message)
        {
            Android.Widget.Toast.MakeText(Android.App.Application.Context, message, Android.Widget.ToastLength.Long).Show();
        }
    }
}
