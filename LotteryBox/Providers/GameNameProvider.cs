/*
 * Defines a class whose sole member is a do-nothing constructor.
 */
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public class GameNameProvider
    {
        public GameNameProvider()
        {
        }
    }
}
