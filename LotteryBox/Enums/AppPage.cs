/*
 * Names the app's pages: the feed and two number pickers.
 */
namespace LotteryBox.Enums
{
    public enum AppPage
    {
        FeedPage,
        NumberPickerPage,
        PowerballPickerPage
    }
}
