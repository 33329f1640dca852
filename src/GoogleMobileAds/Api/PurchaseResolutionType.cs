namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum with values representing the possible states of an In App Transaction.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Value represeting that the result of the transaction is currently undetermined. This 
        /// will be considered a failure of the transaction.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// Value represeting that the result of the transaction is success. 
        /// </summary>
        Success = 1,

        /// <summary>
        /// Value represeting that the user cancelled the transaction in process.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// Value represeting that the sku of the product does not exist.
        /// </summary>
        InvalidProduct = 3
    }
}
