using System;
using Xamarin.Forms;

namespace LotteryBox.Converter
{
    public partial class StringCaseConverter : IValueConverter
    {

    }
}
