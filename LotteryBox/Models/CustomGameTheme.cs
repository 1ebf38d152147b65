/*
 * Carries three color strings for a custom game: main ball, mega ball and the mega ball's
 * placeholder. Nothing is parsed or defaulted here, so each stays null until set.
 */
namespace LotteryBox.Models
{
    /// <summary>
    /// CustomGameTheme - Contains colors applied to backgrounds and foregrounds.
    /// </summary>
    public class CustomGameTheme
    {
        string _MainBallColor;
        string _MegaBallColor;
        string _MegaBallPlaceHolderColor;

        public CustomGameTheme()
        {
        }

        public string MainBallColor { get => _MainBallColor; set => _MainBallColor = value; }
        public string MegaBallColor { get => _MegaBallColor; set => _MegaBallColor = value; }
        public string MegaBallPlaceHolderColor { get => _MegaBallPlaceHolderColor; set => _MegaBallPlaceHolderColor = value; }
    }
}
