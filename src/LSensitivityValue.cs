/*
 * Label for the left sensitivity slider: it shows the saved LValue and saves and shows each new
 * value.
 */
using UnityEngine;

public class LSensitivityValue : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string s = PlayerPrefs.GetFloat("LValue", 0.5f) + "";
		// Keeps at most three characters, so 0.75 shows as 0.7, while a one-character value such
		// as 1 stays whole.
		gameObject.GetComponent<UILabel>().text = s.Substring(0, s.Length >= 3 ? 3 : 1);
	}

	public void OnSliderChange(float value) {
		PlayerPrefs.SetFloat("LValue", value);
		gameObject.GetComponent<UILabel>().text = value.ToString().Substring(0, value.ToString().Length >= 3 ? 3 : 1);
	}
}
