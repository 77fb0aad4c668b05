using UnityEngine;

public class Money : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the saved money; it is 0 when nothing is saved.
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("money", 0) + "";
	}
}
