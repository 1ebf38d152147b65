namespace LotteryBox.Data.Action
{
    /// <summary>The app's service: it reports to the view model that the user has open (its Delegate)</summary>
    public class LotteryBoxService
    {
        /// <summary>
        /// One shared instance. Delegate holds whichever object was set last.
        /// </summary>
        public static LotteryBoxService Instance { get; } = new LotteryBoxService();

        public object Delegate { get; set; }
    }
}
