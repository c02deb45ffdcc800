namespace GoogleMobileAds.Api
{
    /// <summary>
    /// <para>
    ///     Interface for an in-app purchase processor that manages In-App Purchases initiated with
    ///     ads. Full app integration requires implementing this interface. You must also finish the
    ///     purchase in your normal purchase flow since this interface only handles the notifications
    ///     that an in-app purchase was initiated and allows the developer an opportunity to start
    ///     the purchase flow.
    /// </para>
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Notifies the developer that a purchase has occurred.
        /// </summary>
        /// <param name="result">Result of this purchase returned from
        /// in-app purchase library.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns true if the provided sku corresponds to a valid item that the developer can sell.
        /// </summary>
        /// <returns><c>true</c>, if the provided sku corresponds to a valid item the developer
        /// can sell, <c>false</c> otherwise.</returns>
        /// <param name="sku">SKU corresponding to in-app purchase being initiated.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Public key from the application's API console.
        /// </summary>
        /// <value>
        /// The public API key for your app.
        /// </value>
        string AndroidPublicKey { get; }
    }
}
