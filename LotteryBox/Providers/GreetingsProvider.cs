/*
 * Declares a provider class holding only an empty parameterless constructor.
 */
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using LotteryBox.Resources;

namespace LotteryBox.Providers
{
    public class GreetingsProvider
    {
        public GreetingsProvider()
        {
        }
    }
}
