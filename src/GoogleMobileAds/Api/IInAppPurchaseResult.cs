namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines how developers interact with an in-app purchase initiated from within an ad.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the id of the product being purchased.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Called by developer to indicate the end of the purchase. Developer's in-app purchase code
        /// likely needs to call this method as part of its normal purchase flow.
        /// </summary>
        void FinishPurchase();
    }
}
