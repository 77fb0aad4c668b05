/*
 * A click calls submitScore4 and then show4 on the Leaderboards component of the
 * LeaderBoard-tagged object. Start sets the click volume.
 */
using UnityEngine;

public class rank4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}
	
	void OnClick() {
		GameObject.FindGameObjectWithTag("LeaderBoard").GetComponent<Leaderboards>().submitScore4();
		GameObject.FindGameObjectWithTag("LeaderBoard").GetComponent<Leaderboards>().show4();
	}
}
