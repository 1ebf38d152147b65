namespace LotteryBox.Templates
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    [XamlFilePath("Templates\\Primary Game\\PrimaryGameTemplate.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrimaryGameTemplate : ViewCell
    {
        public PrimaryGameTemplate()
        {
            InitializeComponent();
        }
    }
}
