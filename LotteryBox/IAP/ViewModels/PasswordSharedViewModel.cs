using LotteryBox.Enums;

namespace LotteryBox.IAP.ViewModels
{
    /// <summary>
    /// The password step shared by the purchase pages: what it is asked for
    /// </summary>
    public class PasswordSharedViewModel
    {
        /// <summary>
        /// One instance shared by every purchase page, so a Mode set on one page is what the next
        /// page reads.
        /// </summary>
        public static PasswordSharedViewModel Instance { get; } = new PasswordSharedViewModel();

        public EPasswordMode Mode { get; set; }
    }
}
