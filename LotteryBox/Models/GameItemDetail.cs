/*
 * Plain data carrier for one game item, exposed through the IItemDetail contract; all members are
 * auto-properties with no logic or change notification, so whoever builds it must fill every
 * value, and GameItemId and GameType stay 0 until set.
 */
using LotteryBox.IContracts;

namespace LotteryBox.Models
{
    public class GameItemDetail : IItemDetail
    {
        #region Properties

        public int GameItemId { get; set; }

        public string GameItemName { get; set; }

        public string GameItemDescription { get; set; }

        public string ParentId { get; set; }

        public string GameTitle { get; set; }

        public string GameItemIcon { get; set; }

        public string GameItemBackground { get; set; }

        public bool IsSymbolIcon { get; set; }

        public string ImageSource { get; set; }

        public int GameType { get; set; }

        public bool IsNotAdmin { get; set; }

        #endregion

    }
}
