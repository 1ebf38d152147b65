/*
 * Collects the colors one game uses across its screens: ball colors as Xamarin.Forms Color values,
 * and header, detail, expanded-view and chart colors as strings, plus a bar image name. No value
 * is parsed, checked or defaulted here.
 */
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class GameColorItem
    {
        public GameColorItem()
        {
        }

        /// <summary>
        /// Only these two ball colors are Color values; every other color is kept as text for the
        /// caller to convert.
        /// </summary>
        public Color MainBallColor { get; set; }
        public Color PowerballBallColor { get; set; }

        /// <summary>
        /// GameID and GameName tie this color set to one game.
        /// </summary>
        public int GameID { get; set; }
        public string GameName { get; set; }
        public string DetailViewOneNumbersBackgroundColor { get; set; }
        public string DetailViewTwoNumbersBackgroundColor { get; set; }
        public string DetailHeaderBackgroundColor { get; set; }
        public string ExpandedViewOneNumbersBackgroundColor { get; set; }
        public string ExpandedViewTwoNumbersBackgroundColor { get; set; }
        public string ExpandedHeaderBackgroundColor { get; set; }
        public string ExpandedViewDrawTextColor { get; set; }
        public string RedBallNumbersBackgroundColor { get; set; }
        public string YellowBallNumbersBackgroundColor { get; set; }
        public string MainHeaderBackgroundColor { get; set; }
        public string ExpandedViewPlusTextColor { get; set; }
        public string ExpandedViewResultTextColor { get; set; }
        public string ExpandedViewDrawNameTextColor { get; set; }
        public string DetailViewDrawTextColor { get; set; }
        public string DetailHeaderDrawTextColor { get; set; }
        public string DetailViewOneNumbersTextColor { get; set; }
        public string DetailViewTwoNumbersTextColor { get; set; }
        public string ChartNumberTextColor { get; set; }
        public string ChartPrimaryLabelColor { get; set; }
        public string ChartAxisColor { get; set; }
        public string BarImage { get; set; }
    }
}
