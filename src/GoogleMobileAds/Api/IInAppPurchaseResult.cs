		
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of an in-app purchase process that is returned to you in
    /// your IInAppBillingHandler.
    /// </summary>
    public interface IInAppPurchaseResult {
        /// <summary>
        /// Call this method when you're done processing the purchase event.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// The product ID being purchase.
        /// </summary>
        string ProductId { get; }
    }
}
