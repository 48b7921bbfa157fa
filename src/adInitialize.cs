using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;

#if !UNITY_WINRT || UNITY_EDITOR
using AdColony;
#endif

public class adInitialize : MonoBehaviour {
	public static bool initializeOnce = true;
	[SerializeField]
	private string BannerId;
	[SerializeField]
	private string InterstitialId;
	[SerializeField]
	private string unityid;
	[SerializeField]
	private string heyzappid;

	[SerializeField]
	private string admobRewardedVideo;

	public string adcolonyZoneID;
	public string adcolonyAppID;

	public string smallNativeID;
	public string mediumNativeID;
	public string largeNativeID;

	public AdPosition smallNativePosition;
	public AdPosition mediumNativePosition;
	public AdPosition largeNativePosition;

	[SerializeField]
	private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

    public int smallheight = 80;
    public int smallwidth = 280;
    public int mediumheight = 132;
    public int mediumwidth = 280;
    public int largeheight = 250;
    public int largewidth = 280;

	void Awake () {
		Time.timeScale = 1f;
		AdsManager admanager = AdsManager.Instance;
		if (initializeOnce) {
			AdsManager.BannerAtLeft = true;


			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobInterstitial (InterstitialId);

			AdsManager.Instance.InitUnityadd (unityid);
			AdsManager.Instance.InitHeyzap (heyzappid);
            AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key); 
			AdsManager.Instance.LoadAppLovin ();

			AdsManager.Instance.initAdcolonyAds (adcolonyZoneID, adcolonyAppID);

            AdsManager.Instance.initSmallNativeAd (smallNativeID, smallwidth, smallheight, smallNativePosition);
            AdsManager.Instance.initMediumNativeAd (mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);
            AdsManager.Instance.initLargeNativeAd (largeNativeID, largewidth, largeheight, largeNativePosition);

			AdsManager.Instance.LoadApLovinRewardedVideo ();
		}
		initializeOnce = false;
	}

	public void adcolonyShow(){
		AdsManager.Instance.showAdcolonyAD ();
	}
	public void requestAdmobRewarded(){
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}
	public void showAdmobRewarded(){
		AdsManager.Instance.ShowRewardBasedVideo ();

	}

	public void showSmallNativeAd () {
     
     
       AdsManager.Instance.showNativeAds("small");       
    }
    public void showmediumNativeAd(){
       
         AdsManager.Instance.showNativeAds("medium");       
       
    }
    public void showlargeNativeAd(){
      
         AdsManager.Instance.showNativeAds("large");       
        
    }
	public void showAdmobBanner(){
		AdsManager.Instance.showBanner ();
	}

    public void hideSmallNativeAd () {
     
     
       AdsManager.Instance.hideSmallNativeAd();       
    }
    public void hideMediumNativeAd(){
       
         AdsManager.Instance.hideMediumNativeAd();       
       
    }
    public void hideLargeNativeAd(){
      
         AdsManager.Instance.hideLargeNativeAd();       
        
    }
	public void hideAdmobBanner(){
		AdsManager.Instance.hideBanner ();
	}
	public void showAdmobInterstitial(){
		AdsManager.Instance.ShowInterstitail ();
	}
	public void showUnityAD(){
		AdsManager.Instance.ShowUnityADS();
	}
	public void showApplovin(){
		AdsManager.Instance.ShowAppLovin();
	}


	public void loadApplovin(){
		AdsManager.Instance.LoadAppLovin();
	}
	public void showRewardedApplovin(){
		AdsManager.Instance.ShowApLovinRewardedVideo();
	}

	public void showHeyzap(){
		AdsManager.Instance.heyzapShow ();
	}
	public void showTestSuite(){
		AdsManager.Instance.showTestSuite();
	}
}
