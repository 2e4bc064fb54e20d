/*
 * Platform banner contract: create a view for an ad unit, size and position, then load, show, hide
 * or destroy it. Load results, opening, closing and leaving the app are reported through the
 * events.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface IBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void DestroyBannerView();
        void HideBannerView();
        void LoadAd(AdRequest request);
        void ShowBannerView();

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdOpening;
    }
}
