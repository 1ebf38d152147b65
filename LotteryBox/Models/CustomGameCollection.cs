using System.Collections.Generic;

namespace LotteryBox.Models
{
    /// <summary>The plays of a custom collection that the user buys</summary>
    public class CustomGameCollection
    {
        /// <summary>
        /// Only the property is read-only; plays are added to or removed from this same list.
        /// </summary>
        public List<PurchaseItem> GamingItems { get; } = new List<PurchaseItem>();
    }
}
