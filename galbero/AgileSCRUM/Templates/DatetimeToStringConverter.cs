using System;
using System.Globalization;
using Xamarin.Forms;

namespace galbero.AgileSCRUM.Templates
{
    /// <summary>
    /// Defines methods used to convert a DateTime to a string.
    /// </summary>
    public class DatetimeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts DateTime to String
        /// </summary>
        /// <param name="value">value as DateTime</param>
        /// <param name="targetType">Type of a property to get the converted string value</param>
        /// <param name="parameter">The parameter passed for the conversion of value</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>Returns the String value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value shows as an empty label rather than failing on the cast below.
            if (value == null)
            {
                return string.Empty;
            }

            // Any non-null value that is not a boxed DateTime throws InvalidCastException here.
            DateTime dt = (DateTime)value;
            // An Unspecified kind is treated as UTC. "g" formats with the thread's current
            // culture, not the culture argument.
            return dt.ToLocalTime().ToString("g");
        }

        /// <summary>
        /// Conversion back from String is not supported.
        /// </summary>
        /// <param name="value">value as string</param>
        /// <param name="targetType">Type of a property to get the converted DateTime.</param>
        /// <param name="parameter">The parameter passed for the conversion of value</param>
        /// <param name="culture">CultureInfo</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Display only. A two-way binding fails when writing back.
            throw new NotSupportedException();
        }
    }
}
