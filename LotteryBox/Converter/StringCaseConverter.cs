using System;
using Xamarin.Forms;

namespace LotteryBox.Converter
{
    public partial class StringCaseConverter : IValueConverter
    {
        // The parameter names the case: "U" (the default) upper case, "L" lower case.
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a string becomes null, and null converts to null.
            var text = value as string;
            // "l" counts as "L"; any other parameter, or none, gives upper case.
            if ((parameter as string)?.ToUpper() == "L")
                return text?.ToLower();
            return text?.ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is given back unchanged, since its earlier case is not known.
            return value;
        }

    }
}
