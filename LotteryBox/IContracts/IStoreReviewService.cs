namespace LotteryBox.IContracts
{
    /// <summary>
    /// Asks the user to review the app in the App Store (iOS: StoreReviewService)
    /// </summary>
    public interface IStoreReviewService
    {
        /// <summary>
        /// Returns nothing, so the caller never learns whether a prompt was shown.
        /// </summary>
        void RequestReview();
    }
}
