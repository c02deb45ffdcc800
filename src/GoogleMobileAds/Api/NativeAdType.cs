namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines different Native ad types supported for Custom Native Ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Refers to Custom native ad template.
        /// </summary>
        CustomTemplate,
    }
}
