namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a purchased good typically made available via in-app billing.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The item's product ID.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finalizes the in-app purchase and records whether or not the good should be made
        /// available.
        /// </summary>
        /// <param name="resolution"></param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
