namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Represents specifying a user's gender.
    /// </summary>
    public enum Gender
    {

        /// <summary>
        /// Users that don't specify their gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Users that specify their gender as male. 
        /// </summary>
        Male,

        /// <summary>
        /// Users that specify their gender as female.
        /// </summary>
        Female
    }
}
