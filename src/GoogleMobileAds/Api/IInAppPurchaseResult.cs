namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the results of a purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The ID of the product to be purchased.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase and tells Google to end the transaction.
        /// </summary>
        void FinishPurchase();
    }
}
