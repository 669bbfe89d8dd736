/*
 * Runs a stop light on a trigger: when the player enters, the light turns red and the static count
 * flag is set, then after five seconds the light turns green, count clears and a green text shows
 * for half a second.
 */
using UnityEngine;
using System.Collections;

public class Trafiic_Light : MonoBehaviour {
	public GameObject red;
	public GameObject green;
	public static bool count;
	public GameObject gren_txt;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		count = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			red.SetActive (true);
			green.SetActive (false);
			StartCoroutine ("Wait");
		}
	}

	IEnumerator  Wait(){
		if (red.activeInHierarchy) {
			count = true;
		}
		yield return new WaitForSeconds (5f);
		red.SetActive (false);
		green.SetActive (true);
		if (green.activeInHierarchy) {
			count = false;
			gren_txt.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			gren_txt.SetActive (false);
		}
	}
}
