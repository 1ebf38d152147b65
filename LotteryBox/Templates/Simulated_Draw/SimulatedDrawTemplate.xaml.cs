/*
 * Code-behind for a XAML-defined list cell compiled ahead of time; the constructor loads its
 * markup through InitializeComponent.
 */
namespace LotteryBox.Templates
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimulatedDrawTemplate : ViewCell
    {
        public SimulatedDrawTemplate()
        {
            InitializeComponent();
        }
    }
}
