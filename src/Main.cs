/*
 * Handles the title menu: Play opens the Store scene, the link buttons open pages in the browser,
 * and Exit swaps the main panel for a quit confirmation whose Yes closes the app and whose No
 * swaps the panels back.
 */
using UnityEngine;

public class Main : MonoBehaviour {
	public GameObject main;
	public GameObject exit;

	// Use this for initialization
	void Start () {
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();

		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		Time.timeScale = 1;
	}

	// Update is called once per frame
	void Update () {

	}

	public void privacy(){
		Application.OpenURL ("http://games.example/privacy-policy.html");
	}

	public void Play(){
		Application.LoadLevel ("Store");
		}

	public void More () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
	}

	public void Rate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truck.cargo.driver");
	}

	/// <summary>
	/// Shows the quit ad along with the panel; nothing closes until Yes.
	/// </summary>
	public void Exit(){
		main.SetActive (false);
		exit.SetActive (true);
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.Quit);
	}

	public void Yes(){
		Application.Quit ();
	}

	public void No(){
		main.SetActive (true);
		exit.SetActive (false);
	}
}
