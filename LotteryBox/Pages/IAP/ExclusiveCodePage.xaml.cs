/*
 * The page takes its bindings from a new ExclusiveCodePageViewModel, created once per page after
 * the XAML is loaded.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExclusiveCodePage : ContentPage
    {
        public ExclusiveCodePage()
        {
            InitializeComponent();
            BindingContext = new ViewModels.ExclusiveCodePageViewModel();
        }
    }
}
