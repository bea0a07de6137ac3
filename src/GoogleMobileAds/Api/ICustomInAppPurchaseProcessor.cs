namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom in-app purchase processor to handle custom products.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the custom in app purchase for the specified purchase.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
