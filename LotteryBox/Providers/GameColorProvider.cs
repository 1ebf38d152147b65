/*
 * Builds the set of colors used to draw one lottery game's views. For the CADAILYDERBY game, the
 * single method asks the PlatformStore for a stored color record. It then copies each color into a
 * new GameColorItem, and when no record exists it uses the matching entry in
 * Constants.CADAILYDERBY_COLOR instead. The bar image always comes from the constants table. The
 * other classes declared here have no members.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.Providers
{
    public static class CADailyDerbyGameColorProvider
    {
        /// <summary>
        /// Awaits the store lookup, so any exception that lookup throws reaches the caller through
        /// the returned task. The returned item is never null, because one is always built.
        /// </summary>
        public async static Task<GameColorItem> GetGameColorItem(PlatformStore database)
        {
            // Each field tests the whole record for null, not its own value. Either every color
            // comes from storage or every color comes from the constants, so a stored record is
            // never mixed with defaults.
            var gameColor = await database.GetGameColorAsync(GameID.CADAILYDERBY);
            // Several fields share one default key. With no stored record, DetailViewDrawTextColor
            // equals DetailHeaderDrawTextColor (DETAILS_DRAW_COLOR), both number text colors use
            // DETAILS_COLOR, and ChartPrimaryLabelColor equals ChartAxisColor (CHART_LABEL_COLOR).
            // BarImage ignores the stored record even when one is present.
            var gameColorItem = new GameColorItem
            {
                GameID = GameID.CADAILYDERBY,
                GameName = GameName.DAILYDERBYNAME,
                DetailViewOneNumbersBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAILS_ONE"] : gameColor.DetailViewOneNumbersBackgroundColor,
                DetailViewTwoNumbersBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAILS_TWO"] : gameColor.DetailViewTwoNumbersBackgroundColor,
                DetailHeaderBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAIL_HEADER_BG"] : gameColor.DetailHeaderBackgroundColor,
                ExpandedViewOneNumbersBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["EXPANDED_ONE"] : gameColor.ExpandedViewOneNumbersBackgroundColor,
                ExpandedViewTwoNumbersBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["EXPANDED_TWO"] : gameColor.ExpandedViewTwoNumbersBackgroundColor,
                ExpandedHeaderBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["EXPANDED_HEADER_BG"] : gameColor.ExpandedHeaderBackgroundColor,
                ExpandedViewDrawTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["EXPANDED_DRAW_COLOR"] : gameColor.ExpandedViewDrawTextColor,
                RedBallNumbersBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["RED_BALL"] : gameColor.RedBallNumbersBackgroundColor,
                YellowBallNumbersBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["YELLOW_BALL"] : gameColor.YellowBallNumbersBackgroundColor,
                MainHeaderBackgroundColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["MAIN_HEADER_BG"] : gameColor.MainHeaderBackgroundColor,
                ExpandedViewPlusTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["PLUS_COLOR"] : gameColor.ExpandedViewPlusTextColor,
                ExpandedViewResultTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["RESULT_COLOR"] : gameColor.ExpandedViewResultTextColor,
                ExpandedViewDrawNameTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["EXPANDED_DRAW_NAME_COLOR"] : gameColor.ExpandedViewDrawNameTextColor,
                DetailViewDrawTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAILS_DRAW_COLOR"] : gameColor.DetailViewDrawTextColor,
                DetailHeaderDrawTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAILS_DRAW_COLOR"] : gameColor.DetailHeaderDrawTextColor,
                DetailViewOneNumbersTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAILS_COLOR"] : gameColor.DetailViewOneNumbersTextColor,
                DetailViewTwoNumbersTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["DETAILS_COLOR"] : gameColor.DetailViewTwoNumbersTextColor,
                ChartNumberTextColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["CHART_NUMBER_COLOR"] : gameColor.ChartNumberTextColor,
                ChartPrimaryLabelColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["CHART_LABEL_COLOR"] : gameColor.ChartPrimaryLabelColor,
                ChartAxisColor = (gameColor == null) ? Constants.CADAILYDERBY_COLOR["CHART_LABEL_COLOR"] : gameColor.ChartAxisColor,
                BarImage = Constants.CADAILYDERBY_COLOR["BAR_IMAGE"]
            };
            return gameColorItem;
        }
    }

    /// <summary>
    /// This class and every class after it is declared static with an empty body, so none of them
    /// offers anything to call.
    /// </summary>
    public static class CAFantasy5GameColorProvider
    {
    }

    public static class CarolinaCash5GameColorProvider
    {
    }

    public static class Cash4LifeGameColorProvider
    {
    }

    public static class CASuperLottoGameColorProvider
    {
    }

    public static class CustomGameColorProvider
    {
    }

    public static class EuroJackpotGameColorProvider
    {
    }

    public static class LuckyForLifeGameColorProvider
    {
    }

    public static class MegaMillionGameColorProvider
    {
    }

    public static class MOLottoGameColorProvider
    {
    }

    public static class MOShowMeCashGameColorProvider
    {
    }

    public static class NYLottoGameColorProvider
    {
    }

    public static class PowerballGameColorProvider
    {
    }

    public static class TexasLottoGameColorProvider
    {
    }

    public static class TexasTwoStepGameColorProvider
    {
    }
}
