/*
 * Wraps the game's ad SDKs in one component. The init methods create and preload each ad kind and
 * keep the AdMob clients in fields; the show and hide methods act on those fields, so each init
 * has to run before its show or hide. An interstitial is reloaded right after each show, and the
 * shown one is kept aside until HideAdmobInterstitial destroys it. The three rewarded paths
 * (AdMob's reward event, a finished Unity Ads video and AppLovin's watched callback) all end in
 * giveReward. The four level-event methods do nothing but show an interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Drives every ad network the game uses: the AdMob banner, interstitial, rewarded video and native ads,
/// Unity Ads, Heyzap and AppLovin. Made on first use and kept across scene loads, so adInitialize's
/// once-a-run setup holds for the whole run.
/// </summary>
public class AdsManager : MonoBehaviour {

	/// <summary>
	/// Read when the banner is made: TopLeft instead of Top.
	/// </summary>
	public static bool BannerAtLeft;
	static AdsManager instance;

	public static AdsManager Instance {
		get {
			// A destroyed instance and a never-made one both test false here, so a new object is
			// built in either case.
			if (!instance) {
				GameObject go = new GameObject ("AdsManager");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<AdsManager> ();
			}
			return instance;
		}
	}

	IBannerClient banner;
	INativeExpressAdClient smallNativeAd, mediumNativeAd, largeNativeAd;
	string interstitialId;
	InterstitialAd interstitial, shownInterstitial;

	public void initAdmobBanner(string id){
		banner = new NativeAdClient ();
		banner.CreateBannerView (id, AdSize.Banner, BannerAtLeft ? AdPosition.TopLeft : AdPosition.Top);
		banner.LoadAd (new AdRequest.Builder ().Build ());
		// Loaded but hidden at once; the banner stays invisible until showBanner.
		banner.HideBannerView ();
	}

	public void initAdmobInterstitial(string id){
		interstitialId = id;
		// A new InterstitialAd is made on every call, because ShowInterstitail calls this after
		// each show to get the next ad ready.
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void InitUnityadd(string id){
		Advertisement.Initialize (id);
	}

	public void InitHeyzap(string id){
		HeyzapAds.Start (id);
	}

	public void InitAppLovin(string key){
		AppLovin.SetSdkKey (key);
		AppLovin.InitializeSdk ();
	}

	public void LoadAppLovin(){
		AppLovin.PreloadInterstitial ();
	}

	public void LoadApLovinRewardedVideo(){
		AppLovin.LoadRewardedInterstitial ();
	}

	public void initSmallNativeAd(string id, int width, int height, AdPosition position){
		smallNativeAd = nativeAd (id, width, height, position);
	}

	public void initMediumNativeAd(string id, int width, int height, AdPosition position){
		mediumNativeAd = nativeAd (id, width, height, position);
	}

	public void initLargeNativeAd(string id, int width, int height, AdPosition position){
		largeNativeAd = nativeAd (id, width, height, position);
	}

	/// <summary>
	/// Shared by the three native sizes: each one is created, loaded and hidden, and then waits for
	/// showNativeAds.
	/// </summary>
	INativeExpressAdClient nativeAd(string id, int width, int height, AdPosition position){
		INativeExpressAdClient ad = new NativeAdClient ();
		ad.CreateNativeExpressAdView (id, new AdSize (width, height), position);
		ad.LoadAd (new AdRequest.Builder ().Build ());
		ad.HideNativeExpressAdView ();
		return ad;
	}

	public void showBanner(){
		banner.ShowBannerView ();
	}

	public void hideBanner(){
		banner.HideBannerView ();
	}

	/// <summary>
	/// size is "small", "medium" or "large".
	/// </summary>
	public void showNativeAds(string size){
		// Any other string shows nothing. Each size needs its init call first, because until then
		// its field is null.
		if (size == "small") {
			smallNativeAd.ShowNativeExpressAdView ();
		}
		if (size == "medium") {
			mediumNativeAd.ShowNativeExpressAdView ();
		}
		if (size == "large") {
			largeNativeAd.ShowNativeExpressAdView ();
		}
	}

	public void hideSmallNativeAd(){
		smallNativeAd.HideNativeExpressAdView ();
	}

	public void hideMediumNativeAd(){
		mediumNativeAd.HideNativeExpressAdView ();
	}

	public void hideLargeNativeAd(){
		largeNativeAd.HideNativeExpressAdView ();
	}

	/// <summary>
	/// Shows the loaded interstitial and loads the next one.
	/// </summary>
	public void ShowInterstitail(){
		if (interstitial.IsLoaded ()) {
			// The shown ad is kept aside because the call below replaces interstitial;
			// HideAdmobInterstitial destroys it later. When no ad is loaded, nothing happens.
			shownInterstitial = interstitial;
			shownInterstitial.Show ();
			initAdmobInterstitial (interstitialId);
		}
	}

	public void HideAdmobInterstitial(){
		if (shownInterstitial != null) {
			shownInterstitial.Destroy ();
			shownInterstitial = null;
		}
	}

	public void RequestRewardBasedVideo(string id){
		// Removing before adding leaves one handler on the shared RewardBasedVideoAd instance
		// however often a video is requested, so a watched video pays once.
		RewardBasedVideoAd.Instance.OnAdRewarded -= onAdmobRewarded;
		RewardBasedVideoAd.Instance.OnAdRewarded += onAdmobRewarded;
		RewardBasedVideoAd.Instance.LoadAd (new AdRequest.Builder ().Build (), id);
	}

	public void ShowRewardBasedVideo(){
		if (RewardBasedVideoAd.Instance.IsLoaded ()) {
			RewardBasedVideoAd.Instance.Show ();
		}
	}

	void onAdmobRewarded(object sender, Reward reward){
		giveReward ();
	}

	public bool isRewardedVideoReady(){
		return Advertisement.IsReady ("rewardedVideo");
	}

	public void ShowRewardedUnityADS(){
		ShowOptions options = new ShowOptions ();
		options.resultCallback = result => {
			// A skipped or failed video pays nothing.
			if (result == ShowResult.Finished) {
				giveReward ();
			}
		};
		Advertisement.Show ("rewardedVideo", options);
	}

	public void ShowUnityADS(){
		Advertisement.Show ("video");
	}

	public void ShowApLovinRewardedVideo(){
		if (AppLovin.IsIncentInterstitialReady ()) {
			// Pays through the callback, then at once asks for the next rewarded video.
			AppLovin.ShowRewardedInterstitial (giveReward);
			AppLovin.LoadRewardedInterstitial ();
		}
	}

	public void heyzapShow(){
		HZInterstitialAd.Show ();
	}

	public void showTestSuite(){
		HeyzapAds.ShowMediationTestSuite ();
	}

	/// <summary>
	/// Pays a rewarded video watched to the end, as much as a won level, and refreshes the menu's coin
	/// label.
	/// </summary>
	void giveReward(){
		PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + 500);
		MenuController.updateTotalCoins ();
	}

	public void Levelcomplete(){
		ShowInterstitail ();
	}

	public void levelfailed(){
		ShowInterstitail ();
	}

	public void Levelpaused(){
		ShowInterstitail ();
	}

	public void Levelquit(){
		ShowInterstitail ();
	}
}
