/*
 * Code-behind for a Frame-based view whose layout comes from compiled XAML, which
 * InitializeComponent loads in the constructor.
 */
using LotteryBox;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BallView : Frame
    {
        public BallView()
        {
            InitializeComponent();
        }
    }
}
