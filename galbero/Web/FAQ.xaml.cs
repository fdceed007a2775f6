using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)] // The X attribute.
    public partial class FAQ : ContentPage // Where the partial class came from.
    {
        public FAQ() // A generic constructor.
        {
            // Must run first: it creates webView from the XAML, and the field is null before this.
            InitializeComponent(); // Required by the platform.

            try // If we can.
            {
                webView.Source = "https://youtu.be/ylyQPR-L_38"; // Set the video link.
                // Width is -1 until the page is laid out, so this replaces the XAML request of
                // 1000 with -1.
                webView.WidthRequest = Width; // Setting the width requisition.
            }
            catch
            {

            }
        }
        /// <summary>
        /// Bound to the "Go Back" button; it hides the page rather than popping navigation.
        /// </summary>
        async void QuickTourClicked(object sender, EventArgs e) // Hides the page.
        {
            IsVisible = false;
        }
        async void BCallBrowserClicked(object sender, EventArgs e) // Opens the video in the browser.
        {
            Device.OpenUri(new Uri("https://youtu.be/ylyQPR-L_38"));
        }
    }
} // The end of the partial class that was extended due to the XAML.
