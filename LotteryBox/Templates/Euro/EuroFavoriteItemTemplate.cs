namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroFavoriteItemTemplate
    using LotteryBox.Data;
    using Xamarin.Forms;
    
    public class EuroFavoriteItemTemplate : ViewCell
    {
        public EuroFavoriteItemTemplate()
        {
        }
    }
}
