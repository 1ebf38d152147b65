using LotteryBox.Controls;

using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class ActivePoolTemplate : NoHightLightViewCell
    {
        public ActivePoolTemplate()
        {
        }
    }
}
