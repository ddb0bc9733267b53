/*
 * Initialises the ads SDK in Start for interstitials, skippable videos and a bottom banner,
 * registers itself for the SDK's banner callbacks and asks for the Android permissions. Other
 * scripts reach it through instance, which is set in Awake, and ask it to show ads by type mask.
 * The banner and permission callbacks only write to the log.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// Starts the ads SDK and shows its ads; it is also the SDK's banner and permission listener.
/// </summary>
public class AppodealDemo : MonoBehaviour, IBannerAdListener, IPermissionGrantedListener {

	public string appKey;
	public static AppodealDemo instance;

	void Awake()
	{
		instance = this;
	}

	void Start () {
		// The ad types are bit flags joined with |, one mask for every type the app will show.
		Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO | Appodeal.BANNER_BOTTOM);
		Appodeal.setBannerCallbacks(this);
		Appodeal.requestAndroidMPermissions(this);
	}

	public void showInterstitial()
	{
		Appodeal.show(Appodeal.INTERSTITIAL);
	}

	public void showSkippableVideo()
	{
		Appodeal.show(Appodeal.SKIPPABLE_VIDEO);
	}

	public void showInterstitialOrVideo()
	{
		Appodeal.show(Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO);
	}

	public void onBannerLoaded() { Debug.Log("Banner loaded"); }
	public void onBannerFailedToLoad() { Debug.Log("Banner failed to load"); }
	public void onBannerShown() { Debug.Log("Banner shown"); }
	public void onBannerClicked() { Debug.Log("Banner clicked"); }

	public void writeExternalStorageResponse(int result) { Debug.Log("writeExternalStorageResponse " + result); }
	public void accessCoarseLocationResponse(int result) { Debug.Log("accessCoarseLocationResponse " + result); }
}
