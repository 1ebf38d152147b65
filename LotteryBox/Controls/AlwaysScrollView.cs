using Xamarin.Forms;

namespace LotteryBox.Controls
{
    // For Android to have work well with Keyboard
    // https://forums.xamarin.com/discussion/110270/how-to-get-android-to-work-well-with-the-keyboard-with-frame-in-scrollview-maintain-layout
    public class AlwaysScrollView : ScrollView
    {
    }
}
