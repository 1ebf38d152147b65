/*
 * A binding converter that inverts a boolean in both directions. A value that is not a bool,
 * including null, counts as false and so converts to true.
 */
using System;
using Xamarin.Forms;

namespace LotteryBox.Converter
{
    public partial class NegateBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
