/*
 * Builds the text shown before an in-app purchase. The constructor sets Description from
 * InAppPurchaseHelper for the gold product.
 */
using LotteryBox.Enums;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels
{
    public class ReadyToPurchasePageViewModel: ViewModelBase
    {
        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; OnPropertyChanged(); }
        }


        public ReadyToPurchasePageViewModel(IAPProductType iAPProductType) {

            var IAPHelper = new InAppPurchaseHelper();


            // Only Gold gets text; any other product type leaves Description null.
            switch (iAPProductType)
            {
                case IAPProductType.Gold:
                    Description = IAPHelper.GoldItemDescription;
                    break;
                default:
                    break;
            }
        }
    }
}
