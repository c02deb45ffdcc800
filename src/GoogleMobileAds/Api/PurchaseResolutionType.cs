namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Enum that denotes the resolution for an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        // Failure occurred while processing the purchase.
        Failure = 0,

        // Purchase went through successfully, and the user owns the requested product.
        Success = 1,

        // User canceled the purchase.
        Cancelled = 2,

        // An invalid product type was specified.
        InvalidProduct = 3,
    }
}
