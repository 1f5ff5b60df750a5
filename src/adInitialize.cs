/*
 * Sets up several ad networks once per app run and offers thin public methods that pass show, hide
 * and request calls to the AdsManager singleton. Awake restores normal time scale, then on the
 * first call only hands the serialized IDs, key and native ad sizes and positions to AdsManager.
 * The static initializeOnce flag keeps later scene loads from repeating this setup.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using GoogleMobileAds.Api;
public class adInitialize : MonoBehaviour
{

	[SerializeField]
	string BannerId;

	[SerializeField]
	string InterstitialId ;

	[SerializeField]
	string unityid ;

	[SerializeField]
	string heyzappid ;

	[SerializeField]
	string admobRewardedVideo;

	/// <summary>
	/// Static, so it outlives scene loads and the setup block runs once per process; setting it
	/// true again would run setup again.
	/// </summary>
	public static bool initializeOnce=true;

    [SerializeField]
    private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

    public string smallNativeID;
    public string mediumNativeID;
    public string largeNativeID;
    public int smallheight=80;
    public int smallwidth=280;
    public int mediumheight = 132;
    public int mediumwidth = 280;
    public int largeheight = 250;
    public int largewidth = 280;
    public AdPosition smallNativePosition;
    public AdPosition mediumNativePosition;
    public AdPosition largeNativePosition;
    
    
	void Awake ()
	{
		// Runs on every Awake, so a scene entered after a pause plays at normal speed.
		Time.timeScale = 1;
		if (initializeOnce) {
			
			initializeOnce = false;
			AdsManager.BannerAtLeft = false;

    	    AdsManager.Instance.initAdmobBanner (BannerId);
    		AdsManager.Instance.initAdmobInterstitial (InterstitialId);
			AdsManager.Instance.InitUnityadd (unityid);
    		AdsManager.Instance.InitHeyzap (heyzappid);
            
            // AppLovin is initialized before its ads and rewarded video are loaded.
            AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);
            AdsManager.Instance.LoadAppLovin();
            AdsManager.Instance.LoadApLovinRewardedVideo();
            
            // Native ads are 280 wide by default, 80, 132 and 250 high for small, medium and
            // large.
            AdsManager.Instance.initSmallNativeAd(smallNativeID,smallwidth,smallheight,smallNativePosition);
            AdsManager.Instance.initMediumNativeAd(mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);
            AdsManager.Instance.initLargeNativeAd(largeNativeID, largewidth, largeheight, largeNativePosition);

        }

	}

	public void hideInterstitial()
	{
		AdsManager.Instance.HideAdmobInterstitial ();
	}

	public void requestAdmobRewarded()
	{
		
		// showAdmobRewarded passes no ID, so the rewarded video ID reaches AdsManager only here.
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}

	public void showAdmobRewarded()
	{
		
		AdsManager.Instance.ShowRewardBasedVideo ();
	}

    public void showSmallNativeAd()
    {
        // The size is chosen by the strings small, medium and large.
        AdsManager.Instance.showNativeAds("small");
    }

    public void showmediumNativeAd()
    {
        AdsManager.Instance.showNativeAds("medium");
    }

    public void showlargeNativeAd()
    {
        AdsManager.Instance.showNativeAds("large");
    }

    public void showAdmobBanner()
    {
        AdsManager.Instance.showBanner();
    }

    public void hideSmallNativeAd()
    {
        AdsManager.Instance.hideSmallNativeAd();
    }
    public void hideMediumNativeAd()
    {
        AdsManager.Instance.hideMediumNativeAd();
    }
    public void hideLargeNativeAd()
    {
        AdsManager.Instance.hideLargeNativeAd();
        print("hide large native ad");
    }
    public void hideAdmobBanner()
    {
        AdsManager.Instance.hideBanner();
    }

    public void showAdmobInterstitial()
	{
		AdsManager.Instance.ShowInterstitail ();
	}

	public void showApplovinAD()
	{
        AdsManager.Instance.ShowApLovinRewardedVideo();
	}
	public void showUnityAD()
	{
		AdsManager.Instance.ShowUnityADS ();
	}
	public void showHeyzap()
	{
		AdsManager.Instance.heyzapShow ();
	}
	public void showTestSuite()
	{
		AdsManager.Instance.showTestSuite ();
	}
	}
