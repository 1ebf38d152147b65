using Xamarin.Forms;

namespace LotteryBox.Utilities
{
    /// <summary>
    /// The title line at the top of a page, as the pool pages set it
    /// </summary>
    public class TitleBar : Label
    {
        /// <summary>
        /// This is another name for Text: setting either one changes both.
        /// </summary>
        public string Title
        {
            get => Text;
            set => Text = value;
        }
    }
}
