using UnityEngine;

public class ScoreMap1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Saved total for map 1; it is 0 when nothing is saved.
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("total1", 0) + "";
	}
}
