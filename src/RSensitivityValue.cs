/*
 * Label for the right sensitivity slider: it shows the saved RValue and saves and shows each new
 * value.
 */
using UnityEngine;

public class RSensitivityValue : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string s = PlayerPrefs.GetFloat("RValue", 0.5f) + "";
		// Keeps at most three characters, so 0.25 shows as 0.2, while a one-character value such
		// as 1 stays whole.
		gameObject.GetComponent<UILabel>().text = s.Substring(0, s.Length >= 3 ? 3 : 1);
	}
	
	public void OnSliderChange(float value) {
		PlayerPrefs.SetFloat("RValue", value);
		gameObject.GetComponent<UILabel>().text = value.ToString().Substring(0, value.ToString().Length >= 3 ? 3 : 1);
	}
}
