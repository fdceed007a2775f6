/*
 * Code-behind for a Xamarin.Forms page; the constructor loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace galbero.Leads
{
    public partial class Invoice : ContentPage
    {
        public Invoice()
        {
            InitializeComponent();
        }
    }
}
