using UnityEngine;

public class ScoreMap6 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Map 6 reads its score from the key "scoreMapSix".
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("scoreMapSix", 0) + "";
	}
}
