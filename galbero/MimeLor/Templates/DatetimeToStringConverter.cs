using System;
using System.Globalization;

using Xamarin.Forms;

namespace galbero.MimeLor.Templates
{
    public class DatetimeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Null yields empty text; any value other than a DateTime throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // A DateTime whose Kind is Unspecified is treated as UTC by ToLocalTime, so it is
            // shifted too.
            DateTime d = (DateTime)value;
            // Convert into Local Time and then Convert to String
            return d.ToLocalTime().ToString("g"); //"g" means "General (date/time) pattern (short time)

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is display-only, so text is never turned back into a date.
            throw new NotSupportedException();
        }

    }
}
