// Stand-in for Syncfusion's SfSunburstChart (Syncfusion.SfSunburstChart.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.SfSunburstChart.XForms
{
    /// <summary>
    /// Rings of segments: the items of ItemsSource grouped by the first level's GroupMemberPath (inner ring), each
    /// group split by the next level's, and so on; a segment's value is the sum of its items' ValueMemberPath.
    /// </summary>
    public class SfSunburstChart : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(object), typeof(SfSunburstChart), null);

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string ValueMemberPath { get; set; }
        public ObservableCollection<SunburstHierarchicalLevel> Levels { get; } = new ObservableCollection<SunburstHierarchicalLevel>();
        public SunburstChartTitle Title { get; set; } = new SunburstChartTitle();
        public SunburstChartLegend Legend { get; set; }
        public SunburstChartDataLabel DataLabel { get; set; }
        public DrilldownSettings DrilldownSettings { get; set; }
        public SelectionSettings SelectionSettings { get; set; }
        public SunburstTooltipSettings TooltipSettings { get; set; }
        public bool EnableAnimation { get; set; }
        public double AnimationDuration { get; set; }

        /// <summary>A segment: its group value, the sum of its items' values and the segments of the next ring.</summary>
        private sealed class Segment
        {
            public string Name;
            public double Value;
            public readonly List<Segment> Children = new List<Segment>();
        }

        private List<Segment> Group()
        {
            var rings = new List<Segment>();
            if (!(ItemsSource is IEnumerable items) || ItemsSource is string)
                return rings;
            foreach (var item in items)
            {
                if (item == null)
                    continue;
                var value = ToDouble(Read(item, ValueMemberPath));
                var ring = rings;
                foreach (var level in Levels)
                {
                    var key = Read(item, level.GroupMemberPath)?.ToString();
                    if (string.IsNullOrEmpty(key))
                        break;
                    var segment = ring.FirstOrDefault(s => s.Name == key);
                    if (segment == null)
                        ring.Add(segment = new Segment { Name = key });
                    segment.Value += value;
                    ring = segment.Children;
                }
            }
            return rings;
        }

        private static object Read(object item, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            foreach (var name in path.Split('.'))
            {
                if (item == null)
                    return null;
                var property = item.GetType().GetRuntimeProperty(name);
                if (property == null || property.GetIndexParameters().Length > 0)
                    return null;
                item = property.GetValue(item);
            }
            return item;
        }

        private static double ToDouble(object value)
        {
            try
            {
                return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return 0;
            }
        }

        /// <summary>The title, then each segment with its summed value, indented by ring.</summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            if (!string.IsNullOrEmpty(Title?.Text))
                text.Append(Title.Text);
            void Write(IEnumerable<Segment> ring, int depth)
            {
                foreach (var segment in ring)
                {
                    if (text.Length > 0)
                        text.Append('\n');
                    text.Append(new string(' ', 2 * depth)).Append(segment.Name).Append(": ")
                        .Append(segment.Value.ToString(CultureInfo.InvariantCulture));
                    Write(segment.Children, depth + 1);
                }
            }
            Write(Group(), 0);
            return text.ToString();
        }
    }

    /// <summary>One ring of a sunburst: the property its items are grouped by.</summary>
    public class SunburstHierarchicalLevel
    {
        public string GroupMemberPath { get; set; }
    }

    /// <summary>The text over a sunburst chart.</summary>
    public class SunburstChartTitle
    {
        public string Text { get; set; }
    }

    /// <summary>The legend of a sunburst chart (one entry per inner-ring segment).</summary>
    public class SunburstChartLegend
    {
        public bool IsVisible { get; set; }
        public SunburstLegendIcon IconType { get; set; }
        public SunburstDockPosition LegendPosition { get; set; }
        public double IconHeight { get; set; }
        public double IconWidth { get; set; }
        public SunburstLegendLabelStyle LabelStyle { get; set; }
    }

    /// <summary>Font of the legend's labels.</summary>
    public class SunburstLegendLabelStyle
    {
        public double FontSize { get; set; }
        public Color TextColor { get; set; }
    }

    /// <summary>The labels drawn on the segments.</summary>
    public class SunburstChartDataLabel
    {
        public bool ShowLabel { get; set; }
        public double FontSize { get; set; }
        public SunburstLabelOverflowMode OverflowMode { get; set; }
        public SunburstLabelRotationMode RotationMode { get; set; }
    }

    /// <summary>Whether tapping a segment zooms into it.</summary>
    public class DrilldownSettings
    {
        public bool Enable { get; set; }
    }

    /// <summary>How tapped segments are selected.</summary>
    public class SelectionSettings
    {
        public bool EnableSelection { get; set; }
        public double Opacity { get; set; }
        public SelectionType SelectionType { get; set; }
    }

    /// <summary>The tooltip shown on a segment.</summary>
    public class SunburstTooltipSettings
    {
        public bool ShowTooltip { get; set; }
        public Color TextColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BorderColor { get; set; }
        public double BorderWidth { get; set; }
        /// <summary>How long the tooltip stays, in milliseconds.</summary>
        public double Duration { get; set; }
    }

    /// <summary>Shape of a legend icon.</summary>
    public enum SunburstLegendIcon
    {
        Diamond,
    }

    /// <summary>Side of the chart where the legend sits.</summary>
    public enum SunburstDockPosition
    {
        Right,
    }

    /// <summary>What happens to a label that does not fit its segment.</summary>
    public enum SunburstLabelOverflowMode
    {
        Hide,
    }

    /// <summary>How a label is turned on its segment.</summary>
    public enum SunburstLabelRotationMode
    {
        Angle,
    }

    /// <summary>What a selection takes: the tapped segment's children, and so on.</summary>
    public enum SelectionType
    {
        Child,
    }
}
