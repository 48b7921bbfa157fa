// Stand-in for the ad service the game calls (banners, interstitials, native and rewarded ads).
// Each call only records its name and arguments for the host to read or print; no ad is shown and
// nothing is paid.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;

public class AdsManager
{
    static AdsManager instance;
    public static AdsManager Instance { get { return instance ?? (instance = new AdsManager()); } }
    public static bool BannerAtLeft;

    /// <summary>
    /// Every call, as "name" or "name(arguments)", in order.
    /// </summary>
    public readonly List<string> calls = new List<string>();

    void Record(string args = null, [CallerMemberName] string name = "")
    {
        calls.Add(args == null ? name : name + "(" + args + ")");
    }

    public void initAdmobBanner(string id) { Record(id); }
    public void initAdmobInterstitial(string id) { Record(id); }
    public void InitUnityadd(string id) { Record(id); }
    public void InitHeyzap(string id) { Record(id); }
    public void InitAppLovin(string key) { Record(key); }
    public void LoadAppLovin() { Record(); }
    public void initAdcolonyAds(string zone, string app) { Record(zone + ", " + app); }
    public void initSmallNativeAd(string id, int width, int height, AdPosition position) { Record(id + ", " + width + ", " + height + ", " + position); }
    public void initMediumNativeAd(string id, int width, int height, AdPosition position) { Record(id + ", " + width + ", " + height + ", " + position); }
    public void initLargeNativeAd(string id, int width, int height, AdPosition position) { Record(id + ", " + width + ", " + height + ", " + position); }
    public void LoadApLovinRewardedVideo() { Record(); }
    public void showAdcolonyAD() { Record(); }
    public void RequestRewardBasedVideo(string id) { Record(id); }
    public void ShowRewardBasedVideo() { Record(); }
    public void showNativeAds(string size) { Record(size); }
    public void showBanner() { Record(); }
    public void hideBanner() { Record(); }
    public void hideSmallNativeAd() { Record(); }
    public void hideMediumNativeAd() { Record(); }
    public void hideLargeNativeAd() { Record(); }
    public void ShowInterstitail() { Record(); }
    public void ShowUnityADS() { Record(); }
    public void ShowAppLovin() { Record(); }
    public void ShowApLovinRewardedVideo() { Record(); }
    public void heyzapShow() { Record(); }
    public void showTestSuite() { Record(); }
    public void showUnityApplovinHeyzap() { Record(); }
    public void showUnityHeyzapApplovin() { Record(); }
    public void showUnityApplovinAdmob() { Record(); }
    public void showHeyzapUnityApplovin() { Record(); }
}
