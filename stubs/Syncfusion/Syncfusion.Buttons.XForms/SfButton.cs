// Stand-in for Syncfusion's SfButton, SfChip and SfChipGroup (Syncfusion.Buttons.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>A button showing Text.</summary>
    public class SfButton : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(SfButton), null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public event EventHandler Clicked;

        /// <summary>A person taps the button: Clicked.</summary>
        public void Tap()
        {
            if (!IsEnabled)
                throw new InvalidOperationException($"\"{Text}\" is disabled");
            Clicked?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() => Text ?? "";
    }

    /// <summary>A chip: a small button, shown inside a SfChipGroup.</summary>
    public class SfChip : SfButton
    {
    }

    /// <summary>A group of chips: the chips of Items are its children, in order.</summary>
    public class SfChipGroup : Layout<View>
    {
        public SfChipGroup()
        {
            Items.CollectionChanged += OnItemsChanged;
        }

        public ObservableCollection<SfChip> Items { get; } = new ObservableCollection<SfChip>();

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Children.Clear();
            foreach (var chip in Items)
                Children.Add(chip);
        }

        /// <summary>A person taps the visible chip whose text is <paramref name="item"/>.</summary>
        public void Pick(string item)
        {
            var visible = Items.Where(c => c.IsVisible).ToList();
            var chip = visible.FirstOrDefault(c => string.Equals(c.Text, item, StringComparison.Ordinal))
                ?? visible.FirstOrDefault(c => string.Equals(c.Text, item, StringComparison.OrdinalIgnoreCase));
            if (chip == null)
                throw new ArgumentException($"no visible chip \"{item}\"; chips: {string.Join(", ", visible.Select(c => c.Text))}");
            chip.Tap();
        }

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
}
