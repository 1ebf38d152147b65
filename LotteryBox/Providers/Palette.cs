/*
 * Maps a ball number to one of five fixed colors, in bands of ten.
 */
using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public class Palette
    {
        private int number;
        private Color color;

        /// <summary>
        /// Set this before BallColor, because the BallColor setter reads number to pick the color.
        /// </summary>
        public int BallNumber
        {
            set { number = value; }
        }

        public Color BallColor
        {
            get { return color; }
            // The assigned value is not stored, and the color is chosen from number instead. For
            // example, 15 falls in 11–20 and gets the second color, while 0, negatives and
            // anything above 40 get the last one.
            set 
            {
                if (number >= 1 && number <= 10)
                   color = Color.FromHex("#FFC01C");
                else if (number >= 11 && number <= 20)
                   color = Color.FromHex("#2C8FC8");
                else if (number >= 21 && number <= 30)
                   color = Color.FromHex("#FF4F4F");
                else if (number >= 31 && number <= 40)
                   color = Color.FromHex("#696A69");
                else
                   color = Color.FromHex("#10656C");
            }
        }

        public Palette()
        {

        }
    }
}
