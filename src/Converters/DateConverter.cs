/*
 * One-way binding converter that turns a DateTime into its short date string and turns null into
 * an empty string; the formatting follows the current thread culture, not the culture argument.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace AnimalsModule.Converters
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Any non-null value that is not a boxed DateTime throws InvalidCastException
                // here.
                DateTime date = (DateTime)value;
                return date.ToShortDateString();
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
