
/*
 * Declares a provider class holding nothing but an empty constructor.
 */
namespace LotteryBox.Providers
{
    public class PromoCodeProvider
    {
        public PromoCodeProvider()
        {
        }
    }
}
