/*
 * Custom native template ad access: list the asset names, read text or image bytes by key and get
 * the template id. It also reports clicks on a named asset and impressions.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    internal interface ICustomNativeTemplateClient
    {
        List<string> GetAvailableAssetNames();
        byte[] GetImageByteArray(string key);
        string GetTemplateId();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
