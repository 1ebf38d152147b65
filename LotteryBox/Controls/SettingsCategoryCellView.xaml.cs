/*
 * Cell content whose binding context is a plain string, shown as lblText's text; any other
 * non-null context fails the cast.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsCategoryCellView : ContentView
    {
        public SettingsCategoryCellView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            lblText.Text = (string)BindingContext;
        }
    }
}
