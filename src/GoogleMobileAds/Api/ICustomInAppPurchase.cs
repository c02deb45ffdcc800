namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This interface defines how developers can interact with an in-app purchase initiated within
    /// a Custom Native Ad.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product Id associated with this purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the purchase.
        /// </summary>
        /// <param name="resolution">The resolution of the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
