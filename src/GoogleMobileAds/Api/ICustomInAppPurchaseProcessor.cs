namespace GoogleMobileAds.Api
{
    /// <summary>
    /// <para>
    ///     Defines how developers can interact with an in-app purchase initiated within a Custom
    ///     Native Ad.
    /// </para>
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Uses the provided custom processor to process the in-app purchase.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
