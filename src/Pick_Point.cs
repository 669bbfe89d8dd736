/*
 * Marks the cargo pickup. Entering its trigger freezes the player, hides the main camera behind a
 * fading image and sets the static count flag, which Gameplay.Update uses to show the loaded
 * cargo. Five seconds later it disables itself, restores camera and physics and shows the next
 * checkpoint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pick_Point : MonoBehaviour {
	public GameObject maincamera;
	public GameObject img;
	public GameObject Pick_create;
	public GameObject Drop_create;
	public GameObject check;
	public GameObject check_map;
	private GameObject player;
	public Image pic;
	public static bool count;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// Reset on each scene load because the static survives reloads.
		count = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so the trigger handler and Wait use the currently active player.
		player = GameObject.FindGameObjectWithTag("Player");
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			player.GetComponent<Rigidbody>().isKinematic = true;
			img.SetActive (true);
			pic.canvasRenderer.SetAlpha (0.0f);
			pic.CrossFadeAlpha (1, 50, false);
			maincamera.SetActive (false);
			count = true;
			StartCoroutine ("Wait");
		}
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds (5f);
		gameObject.SetActive(false);
		check_map.SetActive (false);
		player.GetComponent<Rigidbody>().isKinematic = false;
		pic.canvasRenderer.SetAlpha (1f);
		pic.CrossFadeAlpha (0f, 50, false);
		img.SetActive (false);
		maincamera.SetActive (true);
		check.SetActive (true);
	}
}
