// A plain stand-in for the ad service: it shows no ad; each call prints one line "ad: METHOD".
using System;
using System.Runtime.CompilerServices;

public enum AdsTypeAndDefaultSetting { Pause, levelcomplete, Quit }

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();

	public void HideAdmobLargeBannerAtBottomLeft () { Print (); }
	public void HideAdmobLargeBannerAtBottomRight () { Print (); }
	public void HideAdmobSmallBannerAtTopLeft () { Print (); }
	public void ShowAdmobLargeBannerAtBottomLeft () { Print (); }
	public void ShowAdmobLargeBannerAtBottomRight () { Print (); }
	public void ShowAdmobSmallBannerTopLeft () { Print (); }
	public void ShowFacebookInterstitial () { Print (); }

	public void ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting type) {
		Print (" " + type);
	}

	static void Print (string type = "", [CallerMemberName] string method = "") {
		Console.WriteLine ("ad: " + method + type);
	}
}
