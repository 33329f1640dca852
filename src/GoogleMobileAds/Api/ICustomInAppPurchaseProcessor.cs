namespace GoogleMobileAds.Api
{
    /// <summary>
    /// <para>
    /// The ICustomInAppPurchaseProcessor implements the interface that a class can use to
    /// process In-App Purchases that are handled external to Google Mobile Ads. Calls to process
    /// these transactions are routed to the implementation, and the implementation is then
    /// responsible for recoding the resolution of the transaction.
    /// </para>
    /// <para>
    /// Implementing classes should be registered with the C# Non-Consumable In-App Purchase
    /// processing system prior to the initialization of the ads.
    /// </para>
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the in app purchase.
        /// </summary>
        /// <param name="purchase">The call back object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
