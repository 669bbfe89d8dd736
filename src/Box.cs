using UnityEngine;

/// <summary>
/// On each cargo piece: a piece that falls onto the ground fails the run.
/// </summary>
public class Box : MonoBehaviour {
	/// <summary>
	/// Static flag read by Gameplay to fail the run; Restart, Next and Home clear it.
	/// </summary>
	public static bool box_fail;

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Ground") {
			box_fail = true;
		}
	}
}
