// Stand-in for Syncfusion's SfCardView (Syncfusion.Cards.XForms), paid and not served: only the members galbero uses.
// One card of an SfCardLayout: a ContentView with a border and a shadow. No drawing.
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    [ContentProperty(nameof(Content))]
    public class SfCardView : ContentView
    {
        public bool FadeOutOnSwiping { get; set; }

        public bool HasShadow { get; set; }

        public Color BorderColor { get; set; }

        public Thickness CornerRadius { get; set; }

        public Color ShadowColor { get; set; }
    }

    /// <summary>
    /// Named in galbero's LogIn/Garraren.xaml as a resource (<c>cards:CardViewStyle OutlineColor</c>); the real
    /// package has no such type, so this only holds the colour for whoever reads the resource.
    /// </summary>
    public class CardViewStyle
    {
        public Color OutlineColor { get; set; }
    }
}
