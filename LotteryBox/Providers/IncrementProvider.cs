/*
 * Defines a provider class containing only a constructor with no body.
 */
using LotteryBox.Models;

namespace LotteryBox.Providers
{
    public class IncrementProvider
    {
        public IncrementProvider()
        {
        }
    }
}
