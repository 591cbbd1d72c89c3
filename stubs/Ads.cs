// Stand-in for the ad services (Unity Ads, Heyzap, the AdMob AdsManager): no ad network here, so nothing is ever ready and each placement is printed.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId = null)
        {
            return false;
        }

        /// <summary>
        /// placementId is ignored; every call prints the same line, whereas Unity Ads shows the
        /// requested placement.
        /// </summary>
        public static void Show(string placementId = null)
        {
            Console.WriteLine("Ad: Unity Ads video");
        }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool IsAvailable()
        {
            return false;
        }

        public static void Show()
        {
            Console.WriteLine("Ad: Heyzap interstitial");
        }
    }
}

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void HideAllBanner() { Console.WriteLine("Ad: hide all banners"); }
    public void ShowBannerTopCenter() { Console.WriteLine("Ad: banner top center"); }
    public void ShowBannerTopLeft() { Console.WriteLine("Ad: banner top left"); }
    public void ShowMediumRectTopLeft() { Console.WriteLine("Ad: medium rect top left"); }
    public void ShowMediumRectTopRight() { Console.WriteLine("Ad: medium rect top right"); }
    public void ShowAdmobInterstitial() { Console.WriteLine("Ad: AdMob interstitial"); }
    public bool IsInterstitialReady() { return false; }
}
