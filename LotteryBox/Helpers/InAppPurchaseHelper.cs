using System.Collections.Generic;
using LotteryBox.Enums;
using LotteryBox.IAP;
using LotteryBox.Resources;

namespace LotteryBox.Helpers
{
    /// <summary>
    /// The app's in-app products: what the store page lists and a restore looks for
    /// </summary>
    public class InAppPurchaseHelper
    {
        /// <summary>
        /// Read from the resources on each access, so it follows the current culture; Products also
        /// builds a new list on each access, so a selection on one list does not carry over to the
        /// next.
        /// </summary>
        public string GoldItemDescription => AppResources.ExclusiveDescription;

        /// <summary>The products the store offers; a product's Title is its App Store product id</summary>
        public List<InAppProduct> Products => new List<InAppProduct>
        {
            new InAppProduct { Id = 1, Level = 1, Title = nameof(IAPProductType.Gold), Name = nameof(IAPProductType.Gold), Description = GoldItemDescription },
        };
    }
}
