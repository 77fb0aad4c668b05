/*
 * Play button: sets its click volume, and a click opens the menu scene with panel 0 selected.
 */
using UnityEngine;

public class BPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void OnClick() {
		MyDefine.panelID = 0;
		Application.LoadLevel("menu");
	}
}
