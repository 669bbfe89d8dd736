using UnityEngine;

/// <summary>
/// Starts the door animation when the player enters this trigger.
/// </summary>
public class OPenDoor : MonoBehaviour {

	public GameObject Door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Enables the Animator instead of playing a clip, so the door animation has to start as soon
	/// as the Animator is on.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			Door.GetComponent <Animator> ().enabled = true;
		}
	}
}
