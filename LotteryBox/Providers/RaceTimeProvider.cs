/*
 * Defines a class with one member, a constructor that does nothing.
 */
namespace LotteryBox.Providers
{
    public class RaceTimeProvider
    {
        public RaceTimeProvider()
        {
        }
    }
}
