using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public class Pallete
    {
        private int number;

        public int BallNumber
        {
            set { number = value; }
        }

        public Color BallColor
        {
            set 
            {
                if (number >= 1 && number <= 10)
                   value = Color.FromHex("#FFC01C");
                else if (number >= 11 && number <= 20)
                   value = Color.FromHex("#2C8FC8");
                else if (number >= 21 && number <= 30)
                   value = Color.FromHex("#FF4F4F");
                else if (number >= 31 && number <= 40)
                   value = Color.FromHex("#696A69");
                else
                   value = Color.FromHex("#10656C");
            }
        }

        public Pallete()
        {

        }
    }
}
