/*
 * Defines a provider class consisting solely of an empty constructor.
 */
using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public class ThemeArtifactProvider
    {
        public ThemeArtifactProvider()
        {
        }
    }
}
