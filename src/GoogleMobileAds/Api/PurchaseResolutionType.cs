namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates whether a purchased good should be made available to the user.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The transaction failed.
        /// </summary>
        Failure,

        /// <summary>
        /// The transaction was successful.
        /// </summary>
        Success,

        /// <summary>
        /// The transaction was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product being purchased was invalid.
        /// </summary>
        InvalidProduct
    }
}
