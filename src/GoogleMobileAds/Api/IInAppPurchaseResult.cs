namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface representing a single completed transaction from the store.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the SKU associated with the purchase.
        /// </summary>
        /// <value>The sku.</value>
        string ProductId { get; }
        
        /// <summary>
        /// Call once the downstream developer has handled the purchase. Results in the flow of
        /// calls that notifies the store that the purchase has been fully consumed.
        /// </summary>
        void FinishPurchase();
    }
}
