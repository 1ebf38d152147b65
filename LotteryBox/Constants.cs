using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LotteryBox
{
    /// <summary>The app's fixed values: game names and descriptions, keys, default colors, limits.</summary>
    public static class Constants
    {
        /// <summary>No lines, no count.</summary>
        public const int cBlank = 0;

        /// <summary>
        /// Compile-time constants: code that tests them is fixed when it compiles, so changing them
        /// means rebuilding the callers.
        /// </summary>
        public const bool cIsCompiledForXamarinTestCloud = false;
        public const bool cIsBasic3InstantWin = false;

        /// <summary>Secure storage key: the user turned off sound ads.</summary>
        public const string cIsSoundAdsDisabled = "IsSoundAdsDisabled";

        /// <summary>Message sent when a game's background color changes.</summary>
        public const string cEventBackgroundChanged = "BackgroundChanged";

        /// <summary>The main ball's color until the user picks another.</summary>
        public static readonly Color cDefaultColor = Color.White;

        /// <summary>The earliest draw date asked from CloudKit (the start of its millisecond dates).</summary>
        public static readonly DateTime MinimumCloudKitDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Display names; as consts they are copied into every caller that compiles against them.
        /// </summary>
        public const string cMegaMillionsName = "Mega Millions";
        public const string cPowerballName = "Powerball";
        public const string cPick3Name = "Pick 3";
        public const string cPick4Name = "Pick 4";
        public const string cCash5Name = "Cash 5";
        public const string cBasic3Name = "Basic 3";
        public const string cSuperLottoName = "SuperLotto Plus";

        /// <summary>
        /// The ranges in these descriptions are plain text; nothing checks them against the games'
        /// rules, so they must be kept in step by hand.
        /// </summary>
        public const string cMEGAMILLIONS_FEATURES = "Pick 5 numbers from 1 to 70 and a Mega Ball from 1 to 25. Quick picks, pools, past results and number checking.";
        public const string cPOWERBALL_FEATURES = "Pick 5 numbers from 1 to 69 and a Powerball from 1 to 26. Quick picks, pools, past results and number checking.";
        public const string cPICK3_FEATURES = "Pick 3 digits from 0 to 9. Quick picks, pools and number checking.";
        public const string cPICK4_FEATURES = "Pick 4 digits from 0 to 9. Quick picks, pools and number checking.";
        public const string cCASH5_FEATURES = "Pick 5 numbers. Quick picks, pools and number checking.";
        public const string cSUPERLOTTO_FEATURES = "Pick 5 numbers from 1 to 47 and a Mega number from 1 to 27. Quick picks, pools, past results and number checking.";
        /// <summary>
        /// Three Basic 3 descriptions: quick picks only, the searcher only, or both together; the
        /// caller picks the one matching what is offered.
        /// </summary>
        public const string cBASIC3_FEATURES_ONLY = "Pick 3 digits from 0 to 9. Quick picks and number checking.";
        public const string cBASIC3_FEATURES_SEARCHER = "Pick 3 digits from 0 to 9. Search past draws for your numbers.";
        public const string cBASIC3_FEATURES_BOTH = "Pick 3 digits from 0 to 9. Quick picks, number checking and a search of past draws for your numbers.";

        /// <summary>The California Daily Derby's colors, by the part of the game's views they paint.</summary>
        public static readonly Dictionary<string, string> CADAILYDERBY_COLOR = new Dictionary<string, string>
        {
            ["MAIN_HEADER_BG"] = "#162838",
            ["DETAIL_HEADER_BG"] = "#0c1a2d",
            ["DETAILS_ONE"] = "#1e4d6d",
            ["DETAILS_TWO"] = "#24408E",
            ["DETAILS_COLOR"] = "#FFFFFF",
            ["DETAILS_DRAW_COLOR"] = "#FFFFFF",
            ["EXPANDED_HEADER_BG"] = "#0c1a2d",
            ["EXPANDED_ONE"] = "#1e4d6d",
            ["EXPANDED_TWO"] = "#24408E",
            ["EXPANDED_DRAW_COLOR"] = "#FFFFFF",
            ["EXPANDED_DRAW_NAME_COLOR"] = "#a1a1a1",
            ["PLUS_COLOR"] = "#f9be10",
            ["RESULT_COLOR"] = "#FFFFFF",
            ["RED_BALL"] = "#d40f4d",
            ["YELLOW_BALL"] = "#f9be10",
            ["CHART_NUMBER_COLOR"] = "#4B4E4F",
            ["CHART_LABEL_COLOR"] = "#a1a1a1",
            ["BAR_IMAGE"] = "dailyderby_bar.png"
        };
    }
}
