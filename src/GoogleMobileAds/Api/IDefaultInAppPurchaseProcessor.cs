namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Default in-app purchase processor for handling non-custom items. This gets set in the
    /// Settings asset.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {

        /// <summary>
        /// Processes a completed in app purchase.
        /// </summary>
        /// <param name="result">Result of the in app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines if the specified sku is valid for your application.
        /// </summary>
        /// <returns><c>true</c> if this instance is a valid sku for your application;
        /// otherwise, <c>false</c>.</returns>
        /// <param name="sku">String representing the android sku. String representing the donation product ID.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Base64-encoded RSA public key for your application used by Android to verify.
        /// </summary>
        /// <returns>The android public key.</returns>
        string AndroidPublicKey
        {
            get;
        }
    }
}
