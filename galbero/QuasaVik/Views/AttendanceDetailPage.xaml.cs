/*
 * Code-behind for a Xamarin.Forms page whose layout is built from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuasaVik.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttendanceDetailPage : ContentPage
    {
        public AttendanceDetailPage()
        {
            // Builds the XAML-defined controls, so it must run before any of them are used.
            InitializeComponent();
        }
    }
}
