using UnityEngine;

public class ScoreMap4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Map 4 reads its score from the key "scoreMapThree".
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("scoreMapThree", 0) + "";
	}
}
