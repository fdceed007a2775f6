/*
 * Code-behind for a cell view whose layout comes from its compiled XAML, loaded by
 * InitializeComponent in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.AgileKanban.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryTemplate : ViewCell
    {
        public DeliveryTemplate()
        {
            InitializeComponent();
        }
    }
}
