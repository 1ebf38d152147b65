// Stand-in for Xamarin.iOS's StoreKit: the review prompt is not shown.
namespace StoreKit
{
    public static class SKStoreReviewController
    {
        public static void RequestReview() { }
    }
}
