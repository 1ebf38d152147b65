/*
 * Pins down two binding converters, boolean negation and string case, by calling them directly.
 * The invariant culture is used so results do not depend on the machine's locale.
 */
using System;
using System.Globalization;
using LotteryBox.Converter;
using Xunit;

namespace LotteryBox.Tests
{
    public class UiBlocksTests
    {
        static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        [Fact]
        public void NegateBooleanConverterNegatesBothWaysAndTakesNothingAsFalse()
        {
            var converter = new NegateBooleanConverter();

            Assert.Equal(false, converter.Convert(true, typeof(bool), null, Culture));
            Assert.Equal(true, converter.Convert(false, typeof(bool), null, Culture));
            // Null counts as false, so negating it gives true.
            Assert.Equal(true, converter.Convert(null, typeof(bool), null, Culture));
            Assert.Equal(true, converter.ConvertBack(false, typeof(bool), null, Culture));
        }

        [Fact]
        public void StringCaseConverterUsesTheCaseItsParameterNames()
        {
            var converter = new StringCaseConverter();

            // With no parameter the converter falls back to upper case.
            Assert.Equal("POWERBALL", converter.Convert("Powerball", typeof(string), null, Culture));
            Assert.Equal("POWERBALL", converter.Convert("Powerball", typeof(string), "U", Culture));
            Assert.Equal("powerball", converter.Convert("Powerball", typeof(string), "l", Culture));
            // A null value passes through as null whatever the parameter.
            Assert.Null(converter.Convert(null, typeof(string), "L", Culture));
            // ConvertBack returns its input unchanged, ignoring the parameter.
            Assert.Equal("Powerball", converter.ConvertBack("Powerball", typeof(string), "U", Culture));
        }
    }
}
