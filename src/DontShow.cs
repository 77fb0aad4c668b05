/*
 * Button that stores showRatePanel as 0 and destroys its parent object, closing the panel it sits
 * in.
 */
using UnityEngine;

public class DontShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void OnClick() {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
		PlayerPrefs.SetInt("showRatePanel", 0);

		Destroy(gameObject.transform.parent.gameObject);
	}
}
