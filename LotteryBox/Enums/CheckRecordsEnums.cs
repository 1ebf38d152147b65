namespace LotteryBox.Enums
{
    /// <summary>The games and plays of the statistics</summary>
    public enum GameTypes
    {
        /// <summary>
        /// Numbered from 0 in this order; new members go at the end to keep stored values.
        /// </summary>
        PowerBall,
        MegaMillions,
        Cash4Life,
        Fantasy5,
        NorthCarolinaCash5,
        DoublePlay,
        PowerPlay,
        MegaPlay
    }

    /// <summary>
    /// The kinds of report the statistics can show.
    /// </summary>
    public enum ReportType
    {
        FrequencyReport,
        HotColdReport,
        SumReport,
        ProductReport
    }

    /// <summary>
    /// Whether a frequency counts the numbers drawn or the multipliers.
    /// </summary>
    public enum FrequencyDataType
    {
        NumberFrequency,
        MultiplierFrequency
    }
}

namespace LotteryBox.Data.Enums
{
    /// <summary>What a game's history keeps: numbers and lines, numbers only, or wins and losses</summary>
    public enum GameMode
    {
        /// <summary>
        /// BothNumbersAndLine is 0, so it is the mode a new value holds.
        /// </summary>
        BothNumbersAndLine,
        NumbersOnly,
        WinLossOnly
    }
}

namespace LotteryBox.Views
{
    /// <summary>The kinds of cells of the history list</summary>
    public enum Cells
    {
        SelectNumbers,
        WinningNumbers
    }

    /// <summary>A view that can be shared as it shows (the results box, the text grid)</summary>
    public interface IVisualForm
    {
    }

    /// <summary>
    /// A StackLayout marked IVisualForm, so it can go wherever a shareable view is taken.
    /// </summary>
    public class VisualForm : Xamarin.Forms.StackLayout, IVisualForm
    {
    }
}

namespace LotteryBox.Contracts
{
    /// <summary>The base of the app's pages: reports an unexpected failure</summary>
    public class BaseContentPage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Only writes the exception to the debug output; nothing is shown and nothing is rethrown.
        /// </summary>
        public static void HandleException(System.Exception ex) => System.Diagnostics.Debug.WriteLine(ex);
    }
}
