using UnityEngine;

/// <summary>
/// Spins the object about its local Y axis each frame.
/// </summary>
public class Move_Wheel1 : MonoBehaviour {
	public float speed = 5;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The turn is per frame, not per second, so speed changes with frame rate.
		transform.Rotate (0, speed, 0);
	}
}
