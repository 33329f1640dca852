namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Consumable In-App Purchases are not managed by the Google Mobile Ads MonoBehavior. Instead
    /// they are handled by an externally defined delegate in C#. The
    /// <see cref="ICustomInAppPurchase"/> interface represents the behavior that needs to be
    /// implemented by any class that can process consumable transactions through this
    /// pipeline.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier associated with this purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Called by the ads to report the resolution of the transaction back to the store.
        /// </summary>
        /// <param name="resolution">The transaction value.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
