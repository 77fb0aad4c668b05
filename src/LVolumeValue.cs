/*
 * Volume label and slider handler: on each change it stores the value in MyDefine.volumn and
 * PlayerPrefs, then pushes it to the click sounds of the six menu buttons and to the Music-tagged
 * AudioSource.
 */
using UnityEngine;

public class LVolumeValue : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string s = PlayerPrefs.GetFloat("Volum", 1f) + "";
		gameObject.GetComponent<UILabel>().text = s.Substring(0, s.Length >= 3 ? 3 : 1);
	}
	
	public void OnSliderChange(float value) {
		MyDefine.volumn = value;
		PlayerPrefs.SetFloat("Volum", value);
		gameObject.GetComponent<UILabel>().text = value.ToString().Substring(0, value.ToString().Length >= 3 ? 3 : 1);
		// Each of these objects must exist in the scene, since GameObject.Find returns null for a
		// missing name and the next call would then throw.
		GameObject.Find("BBack").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BMap").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BMore").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BPlay").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BRank").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BSetting").GetComponent<UIButtonSound>().volume = value;
		GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume = value;
	}
}
