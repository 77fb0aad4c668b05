using UnityEngine;

public class ScoreMap5 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Map 5 reads its score from the key "scoreMapFour".
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("scoreMapFour", 0) + "";
	}
}
