// Plain stand-ins of the ad and analytics services (TalkingData, Chartboost, Google Mobile Ads): there
// is no ad network here, so each call prints one line and no ad ever loads.
using System;
using GoogleMobileAds.Api;

public static class TalkingDataPlugin
{
    public static void SessionStarted(string appId, string channelId) => Console.WriteLine("TalkingData: session started");

    public static void SessionStoped() => Console.WriteLine("TalkingData: session stopped");
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial shown");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Console.WriteLine("AdMob: banner at " + position);

        public void LoadAd(AdRequest request) => Console.WriteLine("AdMob: banner requested");
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) => Console.WriteLine("AdMob: interstitial created");

        public void LoadAd(AdRequest request) => Console.WriteLine("AdMob: interstitial requested");

        /// <summary>
        /// Stays false even after LoadAd, unlike the Google Mobile Ads plugin, which returns true
        /// once an interstitial has finished loading.
        /// </summary>
        public bool IsLoaded() => false;

        public void Show() => Console.WriteLine("AdMob: interstitial shown");
    }
}
