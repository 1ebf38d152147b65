using System;
using Xamarin.Forms;

namespace LotteryBox.Converter
{
    public partial class NegateBooleanConverter : IValueConverter
    { }
}
