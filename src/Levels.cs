/*
 * Drives the level select screen. Each Level button stores its number in the static counter and
 * opens that level's instruction text, and OK shows the loading panel and loads the Gameplay scene
 * a second later, where Gameplay.Start reads counter. Update hides objects every frame from the
 * saved lvN flags that Gameplay writes on completion.
 */
using UnityEngine;
using System.Collections;

public class Levels : MonoBehaviour {
	public GameObject Loading;
	public GameObject instruction;
	public GameObject lv_2;
	public GameObject lv_3;
	public GameObject lv_4;
	public GameObject lv_5;
	public GameObject lv_6;
	public GameObject lv_7;
	public GameObject lv_8;
	public GameObject lv_9;
	public GameObject lv_10;
	public GameObject text;
	public GameObject text1;
	public GameObject text2;
	public GameObject text3;
	public GameObject text4;
	public GameObject text5;
	public GameObject text6;
	public GameObject text7;
	public GameObject text8;
	public GameObject text9;

	/// <summary>
	/// Set by the Level buttons and read in Gameplay, whose Next increments it.
	/// </summary>
	public static int counter;

	// Use this for initialization
	void Start () {
		///// admob ad banner
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();

		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		Time.timeScale = 1;
	}

	// Update is called once per frame
	void Update () {
		// Finishing level N deactivates the object for level N+1, so lv1 = 1 hides lv_2; level
		// 10's flag has no object here.
		if (PlayerPrefs.GetInt ("lv1") == 1) {
			lv_2.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv2") == 1) {
			lv_3.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv3") == 1) {
			lv_4.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv4") == 1) {
			lv_5.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv5") == 1) {
			lv_6.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv6") == 1) {
			lv_7.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv7") == 1) {
			lv_8.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv8") == 1) {
			lv_9.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("lv9") == 1) {
			lv_10.SetActive(false);
		}

	}

	/// <summary>
	/// Each Level method differs only in the text shown and the index stored; nothing loads until
	/// OK.
	/// </summary>
	public void Level1(){
		instruction.SetActive (true);
		text.SetActive(true);
		counter=1;

	}

	public void Level2(){
		instruction.SetActive (true);
		text1.SetActive(true);
		counter=2;
	}

	public void Level3(){
		instruction.SetActive (true);
		text2.SetActive(true);
		counter=3;
	}

	public void Level4(){
		instruction.SetActive (true);
		text3.SetActive(true);
		counter=4;
	}

	public void Level5(){
		instruction.SetActive (true);
		text4.SetActive(true);
		counter=5;
	}

	public void Level6(){
		instruction.SetActive (true);
		text5.SetActive(true);
		counter=6;
	}

	public void Level7(){
		instruction.SetActive (true);
		text6.SetActive(true);
		counter=7;
	}

	public void Level8(){
		instruction.SetActive (true);
		text7.SetActive(true);
		counter=8;
	}

	public void Level9(){
		instruction.SetActive (true);
		text8.SetActive(true);
		counter=9;
	}

	public void Level10(){
		instruction.SetActive (true);
		text9.SetActive(true);
		counter=10;
	}

	public void OK(){
		///// admob ad banner
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
		/////facebook ad full screen
		AdsManager.Instance.ShowFacebookInterstitial ();
		Loading.SetActive (true);
		instruction.SetActive (false);
		StartCoroutine ("Wait");
	}
	/// <summary>
	/// Gives the loading panel one second on screen before the scene change.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds (1F);
		Application.LoadLevel ("Gameplay");
	}

	/// <summary>
	/// Goes back to the Store scene, whose Start resets the chosen truck to the first.
	/// </summary>
	public void Back(){
		Application.LoadLevel ("Store");
		///// facebook ad full screen
		AdsManager.Instance.ShowFacebookInterstitial ();
	}
}
