/*
 * Defines a provider class with just an empty default constructor.
 */
using LotteryBox.Data.Models;
using LotteryBox.IContracts;

namespace LotteryBox.Providers
{
    public class HTMLProvider
    {
        public HTMLProvider()
        {
        }
    }
}
