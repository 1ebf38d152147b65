using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class NoHightLightViewCell : ViewCell
    {
    }
}
