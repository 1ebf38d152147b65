using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>An entry whose iOS keyboard has a Done button (drawn by its iOS renderer)</summary>
    public class CustomEntry : Entry
    {
    }
}
