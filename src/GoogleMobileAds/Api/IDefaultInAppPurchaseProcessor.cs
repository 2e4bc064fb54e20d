namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Default purchase hooks: handle a completed purchase, validate a SKU and supply the Android
    /// public key.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}
