/*
 * Wraps a pair of delegates as a binding converter: Convert runs the forward delegate and
 * ConvertBack runs the backward one. The parameter and culture arguments are ignored. The
 * implementation is private and nested, so only code inside ValueConverter can create it.
 */
using System;
using Xamarin.Forms;

namespace LotteryBox.Converter
{
    public partial class ValueConverter
    {
        private partial class ValueConverterImpl<TSource, TDestination> : IValueConverter
        {
            Func<TSource, TDestination> _converter;
            Func<TDestination, TSource> _backConverter;

            public ValueConverterImpl(
                Func<TSource, TDestination> converter,
                Func<TDestination, TSource> backConverter)
            {
                _converter = converter;
                _backConverter = backConverter;
            }

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The cast throws InvalidCastException when the bound value has another type, and
                // it throws when null is unboxed to a value-type TSource. ConvertBack casts to
                // TDestination the same way.
                return _converter((TSource)value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return _backConverter((TDestination)value);
            }
        }
    }
}
