// Stand-in for Syncfusion's SfRating (Syncfusion.SfRating.XForms), paid and not served: only the members galbero uses.
// Five stars holding a Value; the text screen rates with Pick("3"), which raises ValueChanged. No drawing.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    /// <summary>How finely a tap sets the value: Standard = whole stars, Exact = any value.</summary>
    public enum Precision
    {
        Standard,
        Exact,
    }

    public class SfRating : View
    {
        const int ItemCount = 5;

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool ReadOnly { get; set; }

        public double ItemSize { get; set; }

        public Precision Precision { get; set; } = Precision.Standard;

        public SfRatingSettings RatingSettings { get; set; }

        /// <summary>Raised when a person changes the rating.</summary>
        public event EventHandler<ValueEventArgs> ValueChanged;

        /// <summary>Tap the stars at <paramref name="item"/> (a number from 0 to 5).</summary>
        public void Pick(string item)
        {
            if (ReadOnly)
                throw new InvalidOperationException("the rating is read-only");
            if (!double.TryParse(item?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                throw new ArgumentException($"'{item}' is not a number of stars");
            value = Math.Max(0, Math.Min(ItemCount, value));
            if (Precision == Precision.Standard)
                value = Math.Round(value, MidpointRounding.AwayFromZero);
            if (value == Value)
                return;
            Value = value;
            ValueChanged?.Invoke(this, new ValueEventArgs { Value = value });
        }

        public override string ToString()
        {
            var full = (int)Math.Round(Math.Max(0, Math.Min(ItemCount, Value)), MidpointRounding.AwayFromZero);
            return new string('*', full) + new string('.', ItemCount - full)
                + " " + Value.ToString(CultureInfo.InvariantCulture) + "/" + ItemCount;
        }
    }

    /// <summary>Look of the stars.</summary>
    public class SfRatingSettings
    {
        public double RatedStrokeWidth { get; set; }

        public double UnRatedStrokeWidth { get; set; }

        public Color RatedFill { get; set; }

        public Color UnRatedFill { get; set; }
    }

    public class ValueEventArgs : EventArgs
    {
        /// <summary>The new rating.</summary>
        public double Value { get; internal set; }
    }
}
