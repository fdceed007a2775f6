// Stand-in for Syncfusion's chart series (ChartSeries, ColumnSeries, RadarSeries, DoughnutSeries) and DoughnutSizeConverter (Syncfusion.SfChart.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// A series: one point per item of ItemsSource, x read from the item's XBindingPath property and y from its
    /// YBindingPath property. Where a path is not set, the item's XValue / YValue property is read.
    /// </summary>
    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(object), typeof(ChartSeries), null);

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(ChartSeries), Color.Default);

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
        public bool EnableTooltip { get; set; }

        /// <summary>The chart this series was added to.</summary>
        internal SfChart Chart { get; set; }

        /// <summary>The points (x, y) of the series, in the order of ItemsSource.</summary>
        internal IList<KeyValuePair<object, object>> Points()
        {
            var points = new List<KeyValuePair<object, object>>();
            if (!(ItemsSource is IEnumerable items) || ItemsSource is string)
                return points;
            foreach (var item in items)
                points.Add(new KeyValuePair<object, object>(
                    Read(item, string.IsNullOrEmpty(XBindingPath) ? "XValue" : XBindingPath),
                    Read(item, string.IsNullOrEmpty(YBindingPath) ? "YValue" : YBindingPath)));
            return points;
        }

        /// <summary>The value at a dotted property path of an item; null where the path does not lead anywhere.</summary>
        internal static object Read(object item, string path)
        {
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

        protected abstract string Kind { get; }

        /// <summary>The kind of series and its y path, then each point as x=y.</summary>
        public override string ToString()
        {
            var name = string.IsNullOrEmpty(YBindingPath) ? Kind : Kind + " " + YBindingPath;
            var points = Points().Select(p => $"{Format(p.Key)}={Format(p.Value)}");
            return name + ": " + string.Join(", ", points);
        }

        private static string Format(object value) =>
            value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "";
    }

    /// <summary>Vertical bars, one per point.</summary>
    public class ColumnSeries : ChartSeries
    {
        protected override string Kind => "column";
    }

    /// <summary>A closed line around the center, one spoke per point.</summary>
    public class RadarSeries : ChartSeries
    {
        public Color StrokeColor { get; set; }
        public double StrokeWidth { get; set; }

        protected override string Kind => "radar";
    }

    /// <summary>A ring (or, stacked, one ring per point) with a hole in the middle where CenterView shows.</summary>
    public class DoughnutSeries : ChartSeries
    {
        private View centerView;

        public double StartAngle { get; set; }
        public double EndAngle { get; set; } = 360;
        public DoughnutCapStyle CapStyle { get; set; }
        public double MaximumValue { get; set; }
        public double CircularCoefficient { get; set; } = 0.8;
        public double DoughnutCoefficient { get; set; } = 0.8;
        public double Spacing { get; set; }
        public bool IsStackedDoughnut { get; set; }
        public ChartLegendIcon LegendIcon { get; set; }
        public bool EnableAnimation { get; set; }

        /// <summary>The view in the hole; its BindingContext is the series (so it can bind InnerRadius).</summary>
        public View CenterView
        {
            get => centerView;
            set
            {
                centerView = value;
                if (value != null)
                    value.BindingContext = this;
            }
        }

        /// <summary>Radius of the hole: half the chart's smaller side, times CircularCoefficient and DoughnutCoefficient.</summary>
        public double InnerRadius
        {
            get
            {
                if (Chart == null)
                    return 0;
                var w = Chart.Width > 0 ? Chart.Width : Chart.WidthRequest;
                var h = Chart.Height > 0 ? Chart.Height : Chart.HeightRequest;
                var side = Math.Min(w, h);
                return side > 0 ? side / 2 * CircularCoefficient * DoughnutCoefficient : 0;
            }
        }

        /// <summary>The chart's size changed, and with it InnerRadius.</summary>
        internal void SizeChanged() => OnPropertyChanged(nameof(InnerRadius));

        protected override string Kind => "doughnut";
    }

    /// <summary>Shape of the ends of a doughnut's segments.</summary>
    public enum DoughnutCapStyle
    {
        BothCurve,
    }

    /// <summary>The icon beside a legend item.</summary>
    public enum ChartLegendIcon
    {
        SeriesType,
    }

    /// <summary>Turns a doughnut's InnerRadius into a size that takes Percentage of the hole's width.</summary>
    public class DoughnutSizeConverter : IValueConverter
    {
        public double Percentage { get; set; } = 100;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var radius = value == null ? 0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return radius * 2 * Percentage / 100;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
