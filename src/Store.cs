/*
 * Runs the truck store as a carousel over three trucks indexed by the static counter, which
 * Gameplay.Awake later reads to pick the truck. Update redraws every frame from counter, the saved
 * coin total and the T2/T3 purchase flags: truck 1 is free, and trucks 2 and 3 show a price and
 * buy button until bought. Left and Right move the index, and Update hides the arrow at each end.
 * Purchase spends saved coins and sets the flag, and the next Update shows the truck as unlocked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Store : MonoBehaviour {
	public GameObject truck1;
	public GameObject truck2;
	public GameObject truck3;
	public GameObject purchase;
	public GameObject Unlocked;
	public GameObject locked;
	public GameObject left;
	public GameObject right;
	public GameObject truck1_acr;
	public GameObject truck2_acr;
	public GameObject truck3_acr;
	public GameObject free;
	public GameObject prize2;
	public GameObject prize3;
	public GameObject select;
	public GameObject lowbal;
	public GameObject p_thnk;
	public static int counter;
	public Text cointxt;
	public Text prize;
	/// <summary>
	/// Copy of the saved total, reloaded every frame for the label.
	/// </summary>
	public static int coin;

	// Use this for initialization
	void Start () {
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();

		// Every visit starts on the first truck, whatever was chosen before.
		counter = 1;
	}
	
	// Update is called once per frame
	void Update () {
		coin = PlayerPrefs.GetInt ("Totalcoin");
		cointxt.text = coin.ToString ();
		if (counter == 1) {
			truck1.SetActive (true);
			truck1_acr.SetActive (true);
			truck2.SetActive (false);
			truck2_acr.SetActive (false);
			truck3.SetActive (false);
			truck3_acr.SetActive (false);
			purchase.SetActive (false);
			left.SetActive (false);
			right.SetActive (true);
			free.SetActive (true);
			Unlocked.SetActive (true);
			locked.SetActive (false);
			prize2.SetActive (false);
			prize3.SetActive (false);
			select.SetActive (true);
			
		}	if (counter == 2) {
			truck1.SetActive (false);
			truck1_acr.SetActive (false);
			truck2.SetActive (true);
			truck2_acr.SetActive (true);
			truck3.SetActive (false);
			truck3_acr.SetActive (false);
			purchase.SetActive (true);
			left.SetActive (true);
			right.SetActive (true);
			free.SetActive (false);
			prize3.SetActive (false);
			if (PlayerPrefs.GetInt ("T2") == 1) {
				locked.SetActive (false);
				Unlocked.SetActive (true);
				purchase.SetActive (false);
				select.SetActive (true);
				prize2.SetActive (false);
			} else {
				select.SetActive (false);
				locked.SetActive (true);
				Unlocked.SetActive (false);
				prize2.SetActive (true);
			}
			
		}	if (counter == 3) {
			truck1.SetActive (false);
			truck1_acr.SetActive (false);
			truck2.SetActive (false);
			truck2_acr.SetActive (false);
			truck3.SetActive (true);
			truck3_acr.SetActive (true);
			purchase.SetActive (true);
			left.SetActive (true);
			right.SetActive (false);
			free.SetActive (false);
			prize2.SetActive (false);
			if (PlayerPrefs.GetInt ("T3") == 1) {
				locked.SetActive (false);
				Unlocked.SetActive (true);
				purchase.SetActive (false);
				select.SetActive (true);
				prize3.SetActive (false);
			} else {
				select.SetActive (false);
				locked.SetActive (true);
				Unlocked.SetActive (false);
				prize3.SetActive (true);
			}
			
		}
	}

	/// <summary>
	/// Accepts whichever truck counter currently shows and moves to the Controls scene; Update
	/// keeps the Select button active only for unlocked trucks.
	/// </summary>
	public void Select(){
		Application.LoadLevel ("Controls");
	}

	public void Left(){
		if (counter >= 1 && counter <= 3) {
			counter--;
		}
	}

	public void Right(){
		if (counter >= 1 && counter <= 3) {
			counter++;
		}
	}

	/// <summary>
	/// Prices are 500 for truck 2 and 1000 for truck 3, checked against the saved total: 650 coins
	/// buys truck 2 and leaves 150, while 400 shows the low balance note for two seconds. On
	/// counter 1 nothing happens.
	/// </summary>
	public void Purchase(){
		if (counter == 2) {
			int coins = PlayerPrefs.GetInt ("Totalcoin");
			if (coins >= 500) {
				coins -= 500;
				PlayerPrefs.SetInt ("Totalcoin", coins);
				PlayerPrefs.SetInt ("T2", 1);
				StartCoroutine ("PurchaseThnks");
			} else {
				lowbal.SetActive (true);
				StartCoroutine ("LowBalance");
			}
		}
		if (counter == 3) {
			int coins = PlayerPrefs.GetInt ("Totalcoin");
			if (coins >= 1000) {
				coins -= 1000;
				PlayerPrefs.SetInt ("Totalcoin", coins);
				PlayerPrefs.SetInt ("T3", 1);
				StartCoroutine ("PurchaseThnks");}
			else {
				lowbal.SetActive (true);
				StartCoroutine ("LowBalance");
			}
		}
	}

	IEnumerator LowBalance(){
		yield return new WaitForSeconds (2f);
		lowbal.SetActive (false);
	}

	/// <summary>
	/// Shows the thank-you panel for two seconds.
	/// </summary>
	IEnumerator PurchaseThnks(){
		p_thnk.SetActive (true);
		yield return new WaitForSeconds (2f);
		p_thnk.SetActive (false);
	}

	public void Back(){
		Application.LoadLevel ("Main");
		AdsManager.Instance.ShowFacebookInterstitial ();
		
	}
}
