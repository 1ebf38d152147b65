using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The primary game's image in the dark theme (drawn by its iOS renderer)</summary>
    public class PrimaryGameDarkThemeImage : Image
    {
    }
}
