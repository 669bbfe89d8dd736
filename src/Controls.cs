using UnityEngine;

/// <summary>
/// Control mode buttons; Gameplay reads the saved "Control" on its next start.
/// </summary>
public class Controls : MonoBehaviour {
	public void Buton(){
		PlayerPrefs.SetString ("Control", "Buton");
	}

	public void Stering(){
		PlayerPrefs.SetString ("Control", "Stering");
	}

	public void Tilt(){
		PlayerPrefs.SetString ("Control", "tilt");
	}
}
