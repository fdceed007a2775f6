/*
 * Holds the Garraren page's controls as fields, plus CheckCarousel, which turns the card layout to
 * the map card whose shape layer lists TemplateContext among its items.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;
using Syncfusion.SfMaps.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.Cards;

namespace galbero.LogIn
{
    public partial class Garraren
    {
        SfNavigationDrawer navigationDrawer;
        ListView notificationListView;
        Label lblTop;
        Image imgkanban;
        Label lblCard;
        Button btnNoti;
        SfBusyIndicator busyindicator;
        StackLayout maptopstack;
        StackLayout mapstack;
        SfCardLayout MainCardLayout;
        SfCardView card4;
        SfCardView card5;
        Grid grid4;
        Grid grid5;
        SfMaps sfmap4;
        SfMaps sfmap5;
        ShapeFileLayer layer4;
        ShapeFileLayer layer5;
        Button SignUp;
        Button LogIn;
        Button btnGarraren;
        ActivityIndicator syncIndicator;
        StackLayout StackRecent;
        Label lblRecent;
        ListView listView;

        // The data item of the map shape whose tooltip the map is building.
        object TemplateContext;

        // Brings forward the card whose map holds the shape of the tooltip.
        void CheckCarousel()
        {
            // card5 is tested before card4, so when both layers hold the item card4 is shown. A
            // layer whose ItemsSource is not enumerable is skipped, and Contains compares by
            // Equals. With no match the visible card stays as it was.
            foreach (var (card, layer) in new[] { (card5, layer5), (card4, layer4) })
                if (layer.ItemsSource is IEnumerable items && items.Cast<object>().Contains(TemplateContext))
                    MainCardLayout.VisibleCardIndex = MainCardLayout.Children.IndexOf(card);
        }
    }
}
