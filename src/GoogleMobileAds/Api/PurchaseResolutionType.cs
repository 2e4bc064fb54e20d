/*
 * Outcomes recorded for a purchase: failure, success, cancellation or an invalid product.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
