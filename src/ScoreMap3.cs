using UnityEngine;

public class ScoreMap3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Saved total for map 3; it is 0 when nothing is saved.
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("total3", 0) + "";
	}
}
