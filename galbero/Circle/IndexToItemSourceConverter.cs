using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace galbero.Circle
{
    /// <summary>
    /// Turns a legend item into the one-point source of its own small doughnut.
    /// </summary>
    public class IndexToItemSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dataPoint = value?.GetType().GetProperty("DataPoint")?.GetValue(value);
            return dataPoint == null ? null : new List<object> { dataPoint };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
