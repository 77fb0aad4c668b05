using UnityEngine;

public class ScoreMap2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Saved total for map 2; it is 0 when nothing is saved.
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("total2", 0) + "";
	}
}
