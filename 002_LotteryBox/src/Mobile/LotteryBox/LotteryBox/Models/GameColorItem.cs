using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class GameColorItem
    {
        public GameColorItem()
        {
        }

        public Color MainBallColor { get; set; }
        public Color PowerballBallColor { get; set; }
    }
}
