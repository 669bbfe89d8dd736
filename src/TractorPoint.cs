using UnityEngine;

/// <summary>
/// Keeps this object above the tractor at height 240 with the same rotation.
/// </summary>
public class TractorPoint : MonoBehaviour {
	public GameObject Tractor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only X and Z follow the tractor; the height stays fixed at 240.
		transform.position = new Vector3 (Tractor.transform.position.x, 240, Tractor.transform.position.z);
		transform.rotation = Tractor.transform.rotation;
	}
}
