namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface defining a class that can process completed In-App Purchase Transactions.
    /// Implementing classes must be registered before the Ads system is initialized.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the completed in app purchase.
        /// </summary>
        /// <param name="result">The purchase that has been completed by the store.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the purchase is from a set of known good skus.
        /// </summary>
        /// <returns><c>true</c> if sku is a known good; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets a value containing the Android RSA Public Key necessary to verify the signature
        /// of the IAP.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }
}
