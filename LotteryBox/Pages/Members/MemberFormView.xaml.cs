/*
 * A content view whose code only builds the controls defined in its XAML.
 */
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberFormView : ContentView
    {
        public MemberFormView()
        {
            InitializeComponent();
        }
    }
}
