/*
 * Native ad kinds; a custom template is the only kind listed.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
