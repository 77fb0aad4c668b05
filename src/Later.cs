/*
 * Dismiss button: it sets its click volume, and a click destroys its parent object without saving
 * anything.
 */
using UnityEngine;

public class Later : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void OnClick() {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
		Destroy(gameObject.transform.parent.gameObject);
	}
}
