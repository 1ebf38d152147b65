namespace LotteryBox.Templates
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    [XamlFilePath("Templates\\Simulated Draw\\SimulatedDrawTemplate.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimulatedDrawTemplate : ViewCell
    {
        public SimulatedDrawTemplate()
        {
            InitializeComponent();
        }
    }
}
