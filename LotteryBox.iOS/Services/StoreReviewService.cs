using LotteryBox.IContracts;
using LotteryBox.iOS.Services;
using StoreKit;

[assembly: Xamarin.Forms.Dependency(typeof(StoreReviewService))]
namespace LotteryBox.iOS.Services
{
    /// <summary>
    /// Store review service iOS
    /// </summary>
    public class StoreReviewService : IStoreReviewService
    {
        /// <summary>
        /// Requests the review.
        /// </summary>
        public void RequestReview()
        {
            // iOS decides whether to show the prompt, so this call may display nothing.
            SKStoreReviewController.RequestReview();
        }
    }
}
