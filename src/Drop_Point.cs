using UnityEngine;

/// <summary>
/// Drop checkpoint: holds the truck when the player reaches it and marks the cargo as delivered.
/// </summary>
public class Drop_Point : MonoBehaviour {
	/// <summary>
	/// Static flag read by Gameplay to complete the run; Restart, Next and Home clear it.
	/// </summary>
	public static bool chk;

	// Complete releases the truck again.
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			chk = true;
		}
	}
}
