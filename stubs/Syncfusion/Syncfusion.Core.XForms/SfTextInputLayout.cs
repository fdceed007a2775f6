// Stand-in for Syncfusion's SfTextInputLayout (Syncfusion.Core.XForms), paid and not served: only the members galbero
// uses. A ContentView whose content is the wrapped input view (an Editor in galbero), shown with its hint above it.
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType
    {
        Filled,
        None,
    }

    [ContentProperty(nameof(InputView))]
    public class SfTextInputLayout : ContentView
    {
        /// <summary>The wrapped input view (the layout's content).</summary>
        public View InputView
        {
            get => Content;
            set => Content = value;
        }

        public string Hint { get; set; }

        public bool ShowHint { get; set; } = true;

        public ContainerType ContainerType { get; set; } = ContainerType.Filled;

        public Color ContainerBackgroundColor { get; set; }

        public double FocusedStrokeWidth { get; set; }

        public double UnfocusedStrokeWidth { get; set; }

        public Thickness InputViewPadding { get; set; }

        /// <summary>The hint a person reads above the input.</summary>
        public override string ToString() => ShowHint && !string.IsNullOrEmpty(Hint) ? Hint : "";
    }
}
