/*
 * Runs one delivery level. Awake shows the truck chosen in Store.counter and finds the player, and
 * Start applies the saved steering mode, places the player for the level in Levels.counter and
 * starts the countdown. Update watches static flags set elsewhere (Pick_Point.count after loading,
 * Drop_Point.chk after delivery, Box.box_fail) and the local TimeOver, swapping pick and drop
 * objects and ending the level through the cmp guard. Completion saves a per-level unlock flag and
 * adds coins to the saved total before the result panel appears a second later. The button
 * handlers clear those static flags before loading a scene, since statics outlive a reload.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameplay : MonoBehaviour {
	public GameObject pause;
	public GameObject complete;
	public GameObject fail;
	public GameObject rcc_panel;
	public GameObject player;
	public GameObject rcc_camera;
	public GameObject truck1;
	public GameObject truck2;
	public GameObject truck3;
	public GameObject click;
	public GameObject loading;
	public GameObject lvl1;
	public GameObject lvl2;
	public GameObject lvl3;
	public GameObject lvl4;
	public GameObject lvl5;
	public GameObject lvl6;
	public GameObject lvl7;
	public GameObject lvl8;
	public GameObject lvl9;
	public GameObject lvl10;

	public GameObject Pick_create;
	public GameObject Pick_create1;
	public GameObject Pick_create2;
	public GameObject Drop_create;

	public GameObject Pick_box;
	public GameObject Pick_box1;
	public GameObject Pick_box2;
	public GameObject Drop_box;

	public GameObject Pick_box_br;
	public GameObject Pick_box_br1;
	public GameObject Pick_box_br2;
	public GameObject Drop_box_br;

	public GameObject Pick_sack;
	public GameObject Pick_sack1;
	public GameObject Pick_sack2;
	public GameObject Drop_sack;

	public GameObject Pick_sak;
	public GameObject Pick_sak1;
	public GameObject Pick_sak2;
	public GameObject Drop_sak;

	public GameObject Drop_create_lvl6;
	public GameObject Drop_box_br_lvl7;
	public GameObject Drop_box_lvl8;
	public GameObject Drop_sak_lvl9;
	public GameObject Drop_sack_lvl10;

	/// <summary>
	/// Seconds for the countdown, set per level in Start and passed by value to LevelTimeDisplay.
	/// </summary>
	private int targetTime;
	public Text TimeDisplay;
	/// <summary>
	/// Set only when LevelTimeDisplay reaches zero; Update turns it into a level failure.
	/// </summary>
	private bool TimeOver;
	/// <summary>
	/// Guard that lets at most one of completion or failure fire per scene load; set in Awake and
	/// cleared by whichever ending runs first.
	/// </summary>
	private bool cmp;
	private bool fail_p;
	/// <summary>
	/// Reward for the current completion; being static, its value carries across scene loads.
	/// </summary>
	static int cash;
	static int savecash;


	void Awake(){
		// Only the truck picked on the store carousel stays active; this runs before the tag
		// lookup below, which finds only active objects.
		if(Store.counter==1){
			truck1.SetActive (true);
			truck2.SetActive (false);
			truck3.SetActive (false);

		}

		if(Store.counter==2){
			truck2.SetActive (true);
			truck1.SetActive (false);
			truck3.SetActive (false);
		}
		if(Store.counter==3){
			truck2.SetActive (false);
			truck1.SetActive (false);
			truck3.SetActive (true);
		}

		cmp = true;
		player = GameObject.FindGameObjectWithTag("Player");
	}
	// Use this for initialization
	void Start () {
		///// admob ad banner
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();

		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
		// Restores normal speed, since Pause leaves timeScale near zero and loading a scene does
		// not reset it.
		Time.timeScale = 1;
		// The saved control choice picks the steering input; any other stored string, including
		// none, leaves the RCC settings as they were.
		if (PlayerPrefs.GetString ("Control") == "Buton") {
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
		}
		if (PlayerPrefs.GetString ("Control") == "Stering") {
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = true;
		}
		if (PlayerPrefs.GetString ("Control") == "tilt") {
			RCC_Settings.instance.useAccelerometerForSteering = true;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
		}

		// Each level sets its own start pose and time limit; a counter outside 1 to 10 leaves
		// targetTime at 0, so the timer ends at once and the level fails.
		if (Levels.counter == 1) {
			lvl1.SetActive (true);
			player.transform.position = new Vector3 (116.55f, 3, -27.63f);
			player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			targetTime = 90;

		}
		if (Levels.counter == 2) {
			lvl2.SetActive (true);
			player.transform.position = new Vector3 (-18.24f, 2.98f, 67.87f);
			player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			targetTime = 121;
		}
		if (Levels.counter == 3) {
			lvl3.SetActive (true);
			player.transform.position = new Vector3 (109.96f, 3f, -25.47f);
			player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			targetTime = 181;
		}
		if (Levels.counter == 4) {
			lvl4.SetActive (true);
			player.transform.position = new Vector3 (107.35f, 3f, -21.27f);
			player.transform.rotation = Quaternion.Euler (0f, 0f, 0);
			targetTime = 199;
		}
		if (Levels.counter == 5) {
			lvl5.SetActive (true);
			player.transform.position = new Vector3 (218.4f, 3f, -19.03f);
			player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			targetTime = 241;
		}
		if (Levels.counter == 6) {
			lvl6.SetActive (true);
			player.transform.position = new Vector3 (196.82f, 3.00f, -31.00f);
			player.transform.rotation = Quaternion.Euler (0f, 0f, 0);
			targetTime = 241;
		}
		if (Levels.counter == 7) {
			lvl7.SetActive (true);
			player.transform.position = new Vector3 (89.34f, 3f, -21.27f);
			player.transform.rotation = Quaternion.Euler (0f, 0f, 0);
			targetTime = 201;
		}
		if (Levels.counter == 8) {
			lvl8.SetActive (true);
			player.transform.position = new Vector3 (213.71f, 3f, -21.27f);
			player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			targetTime = 219;
		}
		if (Levels.counter == 9) {
			lvl9.SetActive (true);
			player.transform.position = new Vector3 (112.87f, 3f, -43.90f);
			player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			targetTime = 241;
		}
		if (Levels.counter == 10) {
			lvl10.SetActive (true);
			player.transform.position = new Vector3 (-54.55f, 3f, -136.64f);
			player.transform.rotation = Quaternion.Euler (0f, 90f, 0);
			targetTime = 241;
		}
		// Started once per scene; the coroutine works on its own copy of the time, so later
		// changes to targetTime do not reach the display.
		StartCoroutine (LevelTimeDisplay (targetTime));
	}

	// Update is called once per frame
	void Update () {
		// While the loaded flag is set, every frame shows the level's three pick objects and hides
		// its drop object; levels 6 to 10 reuse the pick sets of the first five levels in another
		// order, but each hides its own drop object.
		if (Pick_Point.count && Levels.counter == 1) {
			Pick_create.SetActive (true);
			Pick_create1.SetActive (true);
			Pick_create2.SetActive (true);
			Drop_create.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 2) {
			Pick_box.SetActive (true);
			Pick_box1.SetActive (true);
			Pick_box2.SetActive (true);
			Drop_box.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 3) {
			Pick_box_br.SetActive (true);
			Pick_box_br1.SetActive (true);
			Pick_box_br2.SetActive (true);
			Drop_box_br.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 4) {
			Pick_sack.SetActive (true);
			Pick_sack1.SetActive (true);
			Pick_sack2.SetActive (true);
			Drop_sack.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 5) {
			Pick_sak.SetActive (true);
			Pick_sak1.SetActive (true);
			Pick_sak2.SetActive (true);
			Drop_sak.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 6) {
			Pick_create.SetActive (true);
			Pick_create1.SetActive (true);
			Pick_create2.SetActive (true);
			Drop_create_lvl6.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 7) {
			Pick_box_br.SetActive (true);
			Pick_box_br1.SetActive (true);
			Pick_box_br2.SetActive (true);
			Drop_box_br_lvl7.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 8) {
			Pick_box.SetActive (true);
			Pick_box1.SetActive (true);
			Pick_box2.SetActive (true);
			Drop_box_lvl8.SetActive (false);
		}
		if (Pick_Point.count && Levels.counter == 9) {
			Pick_sak.SetActive (true);
			Pick_sak1.SetActive (true);
			Pick_sak2.SetActive (true);
			Drop_sak_lvl9.SetActive (false);
		}
		if (Pick_Point.count &&  Levels.counter== 10) {
			Pick_sack.SetActive (true);
			Pick_sack1.SetActive (true);
			Pick_sack2.SetActive (true);
			Drop_sack_lvl10.SetActive (false);
		}


		// Delivery ends the level: the lvN flag is what the level menu reads to open the next
		// level, and every level pays 100, so a saved total of 250 becomes 350.
		if (Drop_Point.chk && cmp) {
			
			if (Levels.counter == 1) {
				PlayerPrefs.SetInt ("lv1", 1);
				cash = 100;
			}
			if (Levels.counter == 2) {
				PlayerPrefs.SetInt ("lv2", 1);
				cash = 100;
			}
			if (Levels.counter == 3) {
				PlayerPrefs.SetInt ("lv3", 1);
				cash = 100;
			}
			if (Levels.counter == 4) {
				PlayerPrefs.SetInt ("lv4", 1);
				cash = 100;
			}
			if (Levels.counter == 5) {
				PlayerPrefs.SetInt ("lv5", 1);
				cash = 100;
			}
			if (Levels.counter == 6) {
				PlayerPrefs.SetInt ("lv6", 1);
				cash = 100;
			}
			if (Levels.counter == 7) {
				PlayerPrefs.SetInt ("lv7", 1);
				cash = 100;
			}
			if (Levels.counter == 8) {
				PlayerPrefs.SetInt ("lv8", 1);
				cash = 100;
			}
			if (Levels.counter == 9) {
				PlayerPrefs.SetInt ("lv9", 1);
				cash = 100;
			}
			if (Levels.counter == 10) {
				PlayerPrefs.SetInt ("lv10", 1);
				cash = 100;
			}
			savecash = PlayerPrefs.GetInt ("Totalcoin");
			savecash += cash;
			PlayerPrefs.SetInt ("Totalcoin", savecash);
			// Cleared before the coroutine starts so the next frame, with Drop_Point.chk still
			// set, does not pay again.
			cmp = false;
			StartCoroutine ("Complete");
		}
		// Checked after delivery, so if both happen in the same frame the level counts as
		// complete.
		if ((TimeOver || Box.box_fail) && cmp) {
			StartCoroutine ("Fail");
			cmp = false;
		}
	}

	/// <summary>
	/// Clears the static progress flags, which survive the reload, then reloads the current scene
	/// so Awake and Start set the level up again.
	/// </summary>
	public void Restart(){
		Pick_Point.count = false;
		Drop_Point.chk = false;
		Box.box_fail = false;
		player.GetComponent<Rigidbody>().isKinematic = true;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Rate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truck.cargo.driver");
	}

	/// <summary>
	/// Moves on by bumping the shared level index and reloading this same scene; Start then builds
	/// the level from the new value.
	/// </summary>
	public void Next(){
		Pick_Point.count = false;
		Drop_Point.chk = false;
		Box.box_fail = false;
		Levels.counter++;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Also resets timeScale, which matters when called from the pause panel because Pause leaves
	/// it at 0.0001; the scene change itself happens in Loading.
	/// </summary>
	public void Home(){
		Time.timeScale = 1;
		Pick_Point.count = false;
		Drop_Point.chk = false;
		Box.box_fail = false;
		loading.SetActive (true);
		complete.SetActive (false);
		fail.SetActive (false);
		pause.SetActive (false);
		StartCoroutine (Loading ());
	}

	public void Pause(){
		// A tiny scale instead of zero; since WaitForSeconds counts scaled time, the countdown
		// practically stops, with one game second now taking 10,000 real seconds.
		Time.timeScale = 0.0001f;
		pause.SetActive (true);
		rcc_panel.SetActive (false);
		rcc_camera.SetActive (false);

		///// admob ad banner
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Pause);
	}

	/// <summary>
	/// Undoes Pause, bringing back the RCC controls, camera and full time scale.
	/// </summary>
	public void Resume(){
		///// admob ad banner
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
		pause.SetActive (false);
		rcc_panel.SetActive (true);
		rcc_camera.SetActive (true);
		Time.timeScale = 1;
	}




	/// <summary>
	/// The one second wait uses scaled time, so the panel appears a second after the failure was
	/// detected; the body is made non-kinematic again so physics moves the truck.
	/// </summary>
	IEnumerator Fail(){
		yield return new WaitForSeconds (1.0f);
		fail.SetActive (true);
		rcc_panel.SetActive (false);
		player.GetComponent<Rigidbody>().isKinematic = false;
		///// admob ad banner
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
	}

	/// <summary>
	/// Same timing as Fail; the panel shows one second after delivery was detected.
	/// </summary>
	IEnumerator Complete(){
		yield return new WaitForSeconds (1.0f);
		complete.SetActive (true);
		player.GetComponent<Rigidbody>().isKinematic = false;
		///// admob add banner
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
	}

	/// <summary>
	/// Counts down once per second and writes MM:SS; minute drops as the remaining seconds fall
	/// below a whole minute. For 90: minute starts at 1, 89 shows "01:29", 60 "01:00", 59 "00:59".
	/// </summary>
	public IEnumerator LevelTimeDisplay(int time){
		int minute = time/60;
		// The leading "0" is fixed text, so the format holds only while minute is a single digit;
		// the longest limit here, 241, starts minute at 4.
		while(time>0){
			time--;
			if(time%60==59){
				minute--;
			}
			// From 60 seconds up the seconds part is time mod 60; 61 shows "01:01".
			if(time>=60){
				if(time-(time/60)*60>9){
					TimeDisplay.text = "0"+minute+":"+(time-(time/60)*60).ToString();
				}else{
					TimeDisplay.text = "0"+minute+":0"+(time-(time/60)*60).ToString();
				}
			}else{
				if(time>9){
					TimeDisplay.text = "0"+minute+":"+time.ToString();
				}else{
					TimeDisplay.text = "0"+minute+":0"+time.ToString();
				}
			}
			// The wait comes after each write, so every value stays for a full second, including
			// the final "00:00" before the loop exits.
			yield return new WaitForSeconds (1f);}
		TimeDisplay.text = "00:00";
		// Read by Update, which starts Fail if no ending has fired yet.
		TimeOver = true;
	}

	/// <summary>
	/// Horn and Horn1 form a press and release pair that show and hide the click object.
	/// </summary>
	public void Horn(){
		click.SetActive (true);
	}

	public void Horn1(){
		click.SetActive (false);
	}

	/// <summary>
	/// Shows the banners and interstitial, then after three seconds hides the loading panel and
	/// loads the Main scene; the wait runs at normal speed because Home reset timeScale first.
	/// </summary>
	IEnumerator Loading(){
		///// admob ad banner
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		/////facebook ad full screen
		AdsManager.Instance.ShowFacebookInterstitial ();
		yield return new WaitForSeconds (3f);
		loading.SetActive (false);
		Application.LoadLevel ("Main");
	}
}
