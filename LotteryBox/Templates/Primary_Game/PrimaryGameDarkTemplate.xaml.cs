namespace LotteryBox.Templates
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    [XamlFilePath("Templates\\Primary Game\\PrimaryGameDarkTemplate.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrimaryGameDarkTemplate : ViewCell
    {
        public PrimaryGameDarkTemplate()
        {
            InitializeComponent();
        }
    }
}
