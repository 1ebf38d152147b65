namespace LotteryBox.Templates
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.PrimaryGameDarkTemplate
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
