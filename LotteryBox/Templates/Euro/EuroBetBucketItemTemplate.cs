namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroBetBucketItemTemplate
    using LotteryBox.Data;
    using Xamarin.Forms;
    
    public class EuroBetBucketItemTemplate : ViewCell
    {
        public EuroBetBucketItemTemplate()
        {
        }
    }
}
