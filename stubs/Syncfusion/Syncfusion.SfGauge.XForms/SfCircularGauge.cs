// Stand-in for Syncfusion's circular and linear gauges, their headers, scales, ranges and pointers (Syncfusion.SfGauge.XForms), paid and not served: only the members galbero uses.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Syncfusion.SfGauge.XForms
{
    /// <summary>A round gauge: header texts, and scales each with coloured ranges and pointers at values.</summary>
    public class SfCircularGauge : View
    {
        public ObservableCollection<Header> Headers { get; } = new ObservableCollection<Header>();
        public ObservableCollection<Scale> Scales { get; } = new ObservableCollection<Scale>();

        /// <summary>The headers' texts, then one line per scale with its ranges and pointers.</summary>
        public override string ToString() =>
            string.Join("\n", Headers.Select(h => h.ToString()).Where(t => t.Length > 0).Concat(Scales.Select(s => s.ToString())));
    }

    /// <summary>A straight gauge: scales each with ranges and pointers (bars) at values.</summary>
    public class SfLinearGauge : View
    {
        public ObservableCollection<LinearScale> Scales { get; } = new ObservableCollection<LinearScale>();

        public override string ToString() => string.Join("\n", Scales.Select(s => s.ToString()));
    }

    /// <summary>A text shown on a gauge.</summary>
    public class Header
    {
        public string Text { get; set; }
        public Color ForegroundColor { get; set; }
        public double TextSize { get; set; }

        public override string ToString() => Text ?? "";
    }

    /// <summary>A scale from StartValue to EndValue, with coloured ranges and pointers.</summary>
    public class Scale
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; } = 100;
        public double Interval { get; set; }
        public bool EnableAutoInterval { get; set; }
        public bool ShowRim { get; set; } = true;
        public Color RimColor { get; set; }
        public bool ShowTicks { get; set; } = true;
        public double LabelFontSize { get; set; }
        public double LabelOffset { get; set; }
        public Color LabelColor { get; set; }
        public double ScaleStartOffset { get; set; }
        public double ScaleEndOffset { get; set; }
        public ObservableCollection<Range> Ranges { get; } = new ObservableCollection<Range>();
        public ObservableCollection<Pointer> Pointers { get; } = new ObservableCollection<Pointer>();

        /// <summary>"scale START..END", then each range and each pointer.</summary>
        public override string ToString()
        {
            var parts = new List<string> { $"scale {Gauge.Number(StartValue)}..{Gauge.Number(EndValue)}" };
            parts.AddRange(Ranges.Select(r => r.ToString()));
            parts.AddRange(Pointers.Select(p => p.ToString()));
            return string.Join("; ", parts);
        }
    }

    /// <summary>A scale of a SfLinearGauge.</summary>
    public class LinearScale : Scale
    {
    }

    /// <summary>A coloured band of a scale, from StartValue to EndValue.</summary>
    public class Range
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public Color Color { get; set; }

        public override string ToString() => $"range {Gauge.Number(StartValue)}..{Gauge.Number(EndValue)} {Gauge.ColorName(Color)}";
    }

    /// <summary>Something that points at Value on a scale.</summary>
    public abstract class Pointer
    {
        public double Value { get; set; }
        public Color Color { get; set; }
        public bool EnableAnimation { get; set; }

        protected abstract string Kind { get; }

        public override string ToString() => $"{Kind} {Gauge.Number(Value)}";
    }

    /// <summary>A needle from the center to Value.</summary>
    public class NeedlePointer : Pointer
    {
        public double LengthFactor { get; set; }
        public Color KnobColor { get; set; }

        protected override string Kind => "needle";
    }

    /// <summary>A marker on the rim at Value.</summary>
    public class MarkerPointer : Pointer
    {
        protected override string Kind => "marker";
    }

    /// <summary>An arc along the scale from its start to Value, in Color.</summary>
    public class RangePointer : Pointer
    {
        protected override string Kind => "range pointer";

        public override string ToString() => base.ToString() + " " + Gauge.ColorName(Color);
    }

    /// <summary>A bar along a linear scale from its start to Value, shaded by its gradient stops.</summary>
    public class BarPointer : Pointer
    {
        public ObservableCollection<GaugeGradientStop> GradientStops { get; } = new ObservableCollection<GaugeGradientStop>();

        protected override string Kind => "bar";
    }

    /// <summary>A colour of a bar's gradient, placed at Value on the scale.</summary>
    public class GaugeGradientStop
    {
        public double Value { get; set; }
        public Color Color { get; set; }
    }

    internal static class Gauge
    {
        private static readonly Dictionary<Color, string> Names = typeof(Color).GetRuntimeFields()
            .Where(f => f.IsStatic && f.IsPublic && f.FieldType == typeof(Color))
            .GroupBy(f => (Color)f.GetValue(null))
            .ToDictionary(g => g.Key, g => g.First().Name);

        public static string Number(double value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>The colour's Xamarin.Forms name (Red, LightGreen...) where it has one, else #AARRGGBB.</summary>
        public static string ColorName(Color color) =>
            color.IsDefault ? "" : Names.TryGetValue(color, out var name) ? name : color.ToHex();
    }
}
