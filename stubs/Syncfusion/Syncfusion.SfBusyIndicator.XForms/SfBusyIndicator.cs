// Stand-in for Syncfusion's SfBusyIndicator (Syncfusion.SfBusyIndicator.XForms), paid and not served: only the members galbero uses.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    /// <summary>An animation with a title, shown while IsBusy.</summary>
    public class SfBusyIndicator : View
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(
            nameof(IsBusy), typeof(bool), typeof(SfBusyIndicator), false);

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public AnimationTypes AnimationType { get; set; }
        public string Title { get; set; }
        public TitlePlacement TitlePlacement { get; set; }
        public double TextSize { get; set; }
        public Color TextColor { get; set; }
        public double ViewBoxWidth { get; set; }
        public double ViewBoxHeight { get; set; }
        /// <summary>Length of one animation cycle, in seconds.</summary>
        public double Duration { get; set; }

        /// <summary>While busy, the title (under the animation); when not busy nothing shows.</summary>
        public override string ToString() => IsBusy ? Title ?? "" : "";
    }

    /// <summary>The animation a SfBusyIndicator plays.</summary>
    public enum AnimationTypes
    {
        Ball,
        Print,
        SlicedCircle,
        Globe,
    }

    /// <summary>Where the title of a SfBusyIndicator sits.</summary>
    public enum TitlePlacement
    {
        Bottom,
    }
}
