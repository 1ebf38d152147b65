using Xamarin.Forms;

namespace LotteryBox
{
    /// <summary>A transparent picker outlined by a line of the given color and width (drawn by its iOS renderer)</summary>
    public class CustomPickerTransparent : Controls.TransparentPicker
    {
        /// <summary>
        /// By default the line is gray and one unit wide.
        /// </summary>
        public Color? _ColorLine { get; set; } = Color.Gray;

        public double _WidthLine { get; set; } = 1;
    }
}
