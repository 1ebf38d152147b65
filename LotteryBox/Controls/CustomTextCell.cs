/*
 * Adds a bindable SelectedBackgroundColor to a ViewCell, defaulting to Color.Default. The property
 * can only be set, so its value can be read only through SelectedBackgroundColorProperty.
 */
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CustomTextCell : ViewCell
    {
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(CustomTextCell), Color.Default);

        public Color SelectedBackgroundColor { set { SetValue(SelectedBackgroundColorProperty, value); } }
    }
}
