/*
 * Declares a provider class whose only member is an empty constructor.
 */
using LotteryBox.Data;
using LotteryBox.Enums;
using LotteryBox.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public class ChipsProvider
    {
        public ChipsProvider()
        {
        }
    }
}
