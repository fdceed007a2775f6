// Stand-in for Syncfusion's SfSegmentedControl (Syncfusion.Buttons.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>A row of segments, one per item of ItemsSource; one of them is selected.</summary>
    public class SfSegmentedControl : View
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex), typeof(int), typeof(SfSegmentedControl), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfSegmentedControl)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs()));

        /// <summary>The items shown as segments (their text is each item's ToString()).</summary>
        public IEnumerable ItemsSource { get; set; }

        /// <summary>Index into ItemsSource of the selected segment; -1 for none. Each change raises SelectionChanged.</summary>
        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public int VisibleSegmentsCount { get; set; }
        public Color BorderColor { get; set; }
        public double FontSize { get; set; }
        public Color FontColor { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public Color Color { get; set; }
        public Color SelectionTextColor { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        private List<string> Segments => ItemsSource == null
            ? new List<string>()
            : ItemsSource.Cast<object>().Select(i => i?.ToString() ?? "").ToList();

        /// <summary>A person taps the segment showing <paramref name="item"/>: it becomes selected.</summary>
        public void Pick(string item)
        {
            if (!IsEnabled)
                throw new InvalidOperationException("the segmented control is disabled");
            var segments = Segments;
            var index = segments.FindIndex(s => string.Equals(s, item, StringComparison.Ordinal));
            if (index < 0)
                index = segments.FindIndex(s => string.Equals(s, item, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                throw new ArgumentException($"no segment \"{item}\"; segments: {string.Join(", ", segments)}");
            SelectedIndex = index;
        }

        /// <summary>The segments in order, the selected one in brackets.</summary>
        public override string ToString() =>
            string.Join(" | ", Segments.Select((s, i) => i == SelectedIndex ? "[" + s + "]" : s));
    }

    /// <summary>Event data of SfSegmentedControl.SelectionChanged.</summary>
    public class SelectionChangedEventArgs : EventArgs
    {
    }
}
