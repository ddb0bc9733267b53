// Stand-in for the Appodeal ads SDK: shows no ads, logs what it would show, and answers the
// listeners as the SDK would.
using System.Linq;
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api {

	public class Appodeal {
		public const int INTERSTITIAL = 1;
		public const int SKIPPABLE_VIDEO = 2;
		public const int BANNER_BOTTOM = 4;
		static readonly string[] names = { "interstitial", "skippable video", "bottom banner" };
		static IBannerAdListener bannerListener;

		public static void initialize(string appKey, int adTypes) => Debug.Log("Appodeal initialized for " + Describe(adTypes));

		public static void show(int adTypes) {
			Debug.Log("Appodeal shows " + Describe(adTypes));
			if ((adTypes & BANNER_BOTTOM) != 0 && bannerListener != null) {
				bannerListener.onBannerLoaded();
				bannerListener.onBannerShown();
			}
		}

		public static void setBannerCallbacks(IBannerAdListener listener) { bannerListener = listener; }

		/// <summary>Android answers each permission request with 0, its code for granted.</summary>
		public static void requestAndroidMPermissions(IPermissionGrantedListener listener) {
			listener.writeExternalStorageResponse(0);
			listener.accessCoarseLocationResponse(0);
		}

		static string Describe(int adTypes) => string.Join(" or ", names.Where((name, i) => (adTypes & 1 << i) != 0));
	}
}
