// Stand-in for Syncfusion's SfRadialMenu and SfRadialMenuItem (Syncfusion.SfRadialMenu.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfRadialMenu.XForms
{
    /// <summary>A round center button; tapping it opens or closes a rim of items around it.</summary>
    public class SfRadialMenu : Layout<View>
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(
            nameof(IsOpen), typeof(bool), typeof(SfRadialMenu), false,
            propertyChanged: (b, o, n) => ((SfRadialMenu)b).Arrange());

        public SfRadialMenu()
        {
            Items.CollectionChanged += (s, e) => Arrange();
        }

        /// <summary>The items on the rim; they show (as children) only while the menu is open.</summary>
        public ObservableCollection<SfRadialMenuItem> Items { get; } = new ObservableCollection<SfRadialMenuItem>();

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public string CenterButtonText { get; set; }
        public CenterButtonPlacement CenterButtonPlacement { get; set; }
        public bool EnableCenterButtonAnimation { get; set; }
        public double CenterButtonRadius { get; set; }
        public Color CenterButtonBackgroundColor { get; set; }
        public double CenterButtonFontSize { get; set; }
        public double RimRadius { get; set; }

        /// <summary>Raised when the center button is tapped on a closed menu, before it opens.</summary>
        public event EventHandler Opening;
        /// <summary>Raised when the center button is tapped on an open menu, before it closes.</summary>
        public event EventHandler Closing;

        /// <summary>A person taps the center button: the menu opens (Opening) or closes (Closing).</summary>
        public void Tap()
        {
            if (!IsEnabled)
                throw new InvalidOperationException("the radial menu is disabled");
            if (IsOpen)
            {
                Closing?.Invoke(this, EventArgs.Empty);
                IsOpen = false;
            }
            else
            {
                Opening?.Invoke(this, EventArgs.Empty);
                IsOpen = true;
            }
        }

        /// <summary>A person taps the item whose text is <paramref name="item"/> on the open menu.</summary>
        public void Pick(string item)
        {
            if (!IsOpen)
                throw new InvalidOperationException("the radial menu is closed: tap it to open it first");
            var visible = Items.Where(i => i.IsVisible).ToList();
            var found = visible.FirstOrDefault(i => string.Equals(i.Text, item, StringComparison.Ordinal))
                ?? visible.FirstOrDefault(i => string.Equals(i.Text, item, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new ArgumentException($"no item \"{item}\"; items: {string.Join(", ", visible.Select(i => i.Text))}");
            found.Tap();
        }

        private void Arrange()
        {
            Children.Clear();
            if (IsOpen)
                foreach (var item in Items)
                    Children.Add(item);
        }

        /// <summary>The center button's text, and whether the rim is open.</summary>
        public override string ToString() => $"({CenterButtonText}) {(IsOpen ? "open" : "closed")}";

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (var child in Children.Where(c => c.IsVisible))
            {
                var h = child.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request.Height;
                LayoutChildIntoBoundingRegion(child, new Rectangle(x, y, width, h));
                y += h;
            }
        }
    }

    /// <summary>One item on the rim of a SfRadialMenu: an image and a text.</summary>
    public class SfRadialMenuItem : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(SfRadialMenuItem), null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>File name of the item's image.</summary>
        public string Image { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }
        public double ItemWidth { get; set; }
        public double ItemHeight { get; set; }

        public event EventHandler ItemTapped;

        /// <summary>A person taps the item: ItemTapped.</summary>
        public void Tap()
        {
            if (!IsEnabled)
                throw new InvalidOperationException($"\"{Text}\" is disabled");
            ItemTapped?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() => Text ?? "";
    }

    /// <summary>Where the center button of a SfRadialMenu sits.</summary>
    public enum CenterButtonPlacement
    {
        Center,
    }
}
