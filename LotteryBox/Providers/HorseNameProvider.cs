/*
 * Declares a class whose only member is an empty constructor.
 */
namespace LotteryBox.Providers
{
    public class HorseNameProvider
    {
        public HorseNameProvider()
        {
        }
    }
}
