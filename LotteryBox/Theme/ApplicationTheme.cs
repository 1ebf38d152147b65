/*
 * Selects a named colour palette. ConfigureTheme stores the chosen name through
 * PreferenceHandler.Theme. ConfigureAppTheme then reads the name from that property, rebuilds a
 * map from theme names to palette actions, and invokes the entry whose key matches. Each action
 * calls ConfigurePalette with the name followed by 63 positional strings: hex codes, colour names
 * or style names. The argument order is the only link between a value and its role.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using LotteryBox.Theme;

namespace LotteryBox.Theme
{
    public class ApplicationTheme
    {


        /// <summary>
        /// Maps each theme name to the action that configures its palette. It is null until
        /// ConfigureAppTheme first runs and is replaced with a fresh dictionary on every call. Keys
        /// use the default comparer, so lookups are case-sensitive and must match exactly, e.g.
        /// "Dog's Life" with its apostrophe.
        /// </summary>
        public static Dictionary<string, Action> theme;

        /// <summary>
        /// Order matters: the name must be stored before ConfigureAppTheme runs, because that
        /// method takes no parameter and reads the name from PreferenceHandler.Theme.
        /// </summary>
        public static void ConfigureTheme(string themeName)
        {
            // Set Current Theme
            PreferenceHandler.Theme = themeName;

            // Load Theme Colors
            ConfigureAppTheme();
        }

        /// <summary>
        /// Can be called on its own to apply whatever name PreferenceHandler.Theme yields. A name
        /// that is not one of the five keys makes the final lookup throw KeyNotFoundException, and
        /// a null name throws ArgumentNullException.
        /// </summary>
        public static void ConfigureAppTheme()
        {
            // Read once into a local that every lambda below captures, so the lambda invoked at
            // the end receives the same name that selected it.
            var currentThemeName = PreferenceHandler.Theme;

            // Building the dictionary only creates the lambdas; no palette call happens until one
            // entry is invoked at the end of the method.
            theme = new Dictionary<string, Action>
            {

                {
                    "Midnight Springs", () =>
                    {
                        // The only one of the five themes that supplies all 63 values. Positions
                        // follow ConfigurePalette's parameter list: the 14th value,
                        // "DarkBlueTitle2", lands in pageTitleForegroundStyle, and the 17th,
                        // "DarkBlueTitle5", lands in pageTitleForegroundStyle2. Inserting or
                        // dropping one value shifts every later role.
                        ConfigurePalette(currentThemeName, "#0c1a2d", "#9a9bcc", "White",
                                "#f9be10", "White", "Black", "#0c1a2d", "#0c1a2d", "#9a9bcc",
                                "#162838", "#162838", "#f9be10", "#fff", "DarkBlueTitle2", "#f9be10", "#fff",
                                "DarkBlueTitle5", "#a1a1a1", "#f9be10", "#0c1a2d", "White", "#f9be10",
                                "#1e4d6d", "#f9be10", "#1e4d6d", "#0d2132", "#0c1a2d", "#0c1a2d",  "#9a9bcc", "#0c1a2d", "#162838",
                                "#f9be10", "#24408E", "#162838", "#f9be10", "#fff", "#f9be10", "#fff", "#24408E",
                                "#3597d2", "#9a9bcc", "#243740", "#243740", "#162838", "#f9be10", "#fff",
                                "DarkBlueTitle5", "#d9d8da", "#d9d8da", "#417FC3", "#f9be10", "#a1a1a1", "#162838",
                                "#1e4d6d", "#0c1a2d", "#24408E", "#f9be10", "White", "#0d2132", "#155D98",
                                "#09BBD6", "#cbcbcb", "#A3DADE");
                    }
                },
                 {
                    "Ruby Cherry", () =>
                    {
                        // The ten trailing nulls fill the last ten parameters,
                        // primaryGameTextColor through entryPlaceholderTextColor; the 53 values
                        // before them map in order to the first 53 roles.
                        ConfigurePalette(currentThemeName, "White", "#cfcec4", "#000000",
                                "#500d18", "#fff", "#fff", "#500d18", "#cfcec4", "#500d18",
                                "#cfcec4", "#cfcec4", "#500d18", "#fff", "#500d18", "#500d18", "White",
                                "DarkRedTitle", "#500d18", "#500d18", "White", "#cfcec4",
                                "#cfcec4", "#000000", "White", "#fff", "#cfcec4", "#500d18",
                                "#cfcec4", "#cfcec4", "White", "#cfcec4", "#cfcec4", "#000000",
                                "#500d18", "#cfcec4", "#500d18", "#cfcec4", "#500d18",
                                "#d40f4d","#cfcec4", "#cfcec4",  "#000000", "#c7c8cb", "#cfcec4", "#500d18", "#cfcec4",
                                "#cfcec4", "#500d18", "#500d18", "#500d18", "#bdbdbd", "#c7c8cb", "#000000",
                                null, null, null, null, null, null, null, null, null, null);
                    }
                },
                 {
                    "Citrus Border", () =>
                    {
                        // Same layout as above, with ten trailing nulls; here the 14th value,
                        // "DarkGreenTitle", goes to pageTitleForegroundStyle.
                        ConfigurePalette(currentThemeName, "White", "#cd341d", "#000000",
                                "#49923f", "#fff", "#fff", "#49923f", "White", "#fff",
                                "#49923f", "#49923f", "#0c1a2d", "#0c1a2d", "DarkGreenTitle", "#cd341d", "#49923f",
                                "DarkGreenTitle", "#000000", "#0c1a2d", "#000000", "#cd341d",
                                "#49923f", "#ef743d", "#fff", "#fff", "#0c1a2d", "#49923f",
                                "#49923f", "#49923f", "#cd341d", "#49923f", "#cd341d", "#fff",
                                "#49923f", "#49923f", "#49923f", "#0c1a2d", "#555555",
                                "#49923f", "#cd341d","#49923f", "#49923f",  "#fff", "#049649", "#0c1a2d", "#49923f",
                                "#49923f", "#49923f", "#0c1a2d", "#0c1a2d", "#000000", "#049649", "#49923f",
                                null, null, null, null, null, null, null, null, null, null);
                    }
                },
                 {
                    "Islands of Interest", () =>
                    {
                        // Style names sit at positions 14 and 17 ("DarkBlackTitle2" both times),
                        // matching pageTitleForegroundStyle and pageTitleForegroundStyle2.
                        ConfigurePalette(currentThemeName, "White", "#cfcec4", "#000000",
                                "#404041", "#fff", "#fff", "#404041", "White", "#fff",
                                "White", "#cfcec4", "#d40f4d", "#fff", "DarkBlackTitle2", "#404041", "#fff",
                                "DarkBlackTitle2","#404041", "#d40f4d", "White", "#cfcec4",
                                "#cfcec4", "#d40f4d", "#fff", "#fff", "#404041", "#d40f4d",
                                "#cfcec4", "#cfcec4", "#404041", "#cfcec4", "#cfcec4", "#000000",
                                "#404041", "#404041", "#cfcec4", "#404041", "#555555",
                                "#cfcec4", "#d40f4d", "#cfcec4",  "#cfcec4",  "#f27b45", "#f27b45", "#f27b45", "#cfcec4",
                                "White", "#f27b45", "#cfcec4", "#c8c8c8", "#404041", "#f27b45", "#cfcec4",
                                null, null, null, null, null, null, null, null, null, null);
                    }
                },
                 {
                    "Dog\'s Life", () =>
                    {
                        // The escaped apostrophe is just "Dog's Life" in C#;
                        // PreferenceHandler.Theme must yield that exact text to select this entry.
                        ConfigurePalette(currentThemeName, "White", "#ff363c", "White",
                                "#6e1482", "#fff", "#fff", "#6e1482", "White", "#fff",
                                "#fff", "#6e1482", "#a5499c", "#fff", "DarkPurpleTitle2", "#6e1482", "#fff",
                                "DarkPurpleTitle2","#6e1482", "#6e1482", "White", "#6e1482",
                                "#6e1482", "#a5499c", "#fff", "#fff", "#6e1482", "#6e1482",
                                "#6e1482", "#6e1482", "#ff363c", "#6e1482", "#ff363c", "#000000",
                                "#6e1482", "#6e1482", "#6e1482", "#6e1482", "#925fb6",
                                "#a5499c", "#6e1482","#a5499c",  "#6e1482", "#a5499c","#a5499c","#a5499c", "#a5499c",
                                "#fff", "#000000","#fff",  "#cdcdcd", "#6e1482", "#a5499c",  "#fff",
                                null, null, null, null, null, null, null, null, null, null);
                    }
                },
            };

            // Runs only the matching palette action. With no matching key the indexer throws
            // before any palette call, but the freshly built dictionary stays assigned to theme.
            theme[currentThemeName]();

        }

        /// <summary>
        /// Receives the palette as 63 strings after the theme name. Callers match these purely by
        /// position, and four of the five themes pass null for the last ten.
        /// </summary>
        private static void ConfigurePalette(string currentThemeName, string backgroundHexColor, string listViewSeparatorColor, string appLabelTextColor,
        string appButtonBackgroundColor, string headerLabelTextColor,
         string buttonForeground, string appBarBackground, string nullMessageBackground, string combinationCountForeground, string tileBackground, string sidebarItemBackground,
         string betBucketTagColor, string appButtonForegroundColor, string pageTitleForegroundStyle, string activityIndicatorColor, string appBarForeground,
        string pageTitleForegroundStyle2, string helpParagraphTextColor, string greetingsForegroundColor, string rowBackgroundColor, string headerDivider,
        string cardViewHeaderLabelColor, string cardViewBackgroundColor, string labelSectionColor, string circleImageFillColor, string rowBackgroundColor2,
        string feedFrameBackgroundColor, string tableViewBackgroundColor, string bottomBarBackground, string listView2BackgroundColor, string entryBackgroundColor,
        string entryTextColor, string pickerBackgroundColor, string pickerTextColor, string fadeLabelSectionColor, string CombinationListViewSeparatorColor,
        string CombinationListViewBackgroundColor, string pageBackgroundColor2, string loadingLabelColor, string labelSectionColor2, string isTellAFriendLabelStyle,
        string listViewLabelStyle, string preferenceTableViewBackgroundColor, string preferencePageBackground, string greetingsForegroundColor2, string statisticsActivityIndicator,
        string poolNameLabelColor, string poolFrameColor, string frameBackgroundColor, string chartLabelColor, string transparentPickerArrow, string gameNameTextColor,
        string powerballColor, string primaryGameTextColor, string selectedViewCellColor, string selectedTabColor, string glyphColor, string poolLabelColor,
        string gameNameTextColorColor, string switchColor, string switchThumbColor, string tableSectionTitleColor, string entryPlaceholderTextColor)
        {
        }
    }
}
