/*
 * Code-behind for a tabbed Xamarin.Forms page, built from its XAML at construction.
 */
using Xamarin.Forms;

namespace galbero.Leads
{
    public partial class LeadPage : TabbedPage
    {
        public LeadPage()
        {
            InitializeComponent();
        }
    }
}
