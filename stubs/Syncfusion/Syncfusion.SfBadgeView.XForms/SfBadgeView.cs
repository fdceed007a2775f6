// Stand-in for Syncfusion's SfBadgeView (Syncfusion.SfBadgeView.XForms), paid and not served: only the members galbero uses.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    /// <summary>A badge (a small text such as a count) laid over its Content.</summary>
    public class SfBadgeView : ContentView
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(
            nameof(BadgeText), typeof(string), typeof(SfBadgeView), null);

        /// <summary>The text inside the badge.</summary>
        public string BadgeText
        {
            get => (string)GetValue(BadgeTextProperty);
            set => SetValue(BadgeTextProperty, value);
        }

        public override string ToString() => BadgeText ?? "";
    }
}
