/*
 * Declares a provider class with a single constructor that does no work.
 */
using LotteryBox.Controls;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public class FrameColorProvider
    {
        public FrameColorProvider()
        {
        }
    }
}
