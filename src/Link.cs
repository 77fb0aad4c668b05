using UnityEngine;

/// <summary>
/// Button that opens a Play Store app page when clicked; Start sets its click volume from
/// MyDefine.volumn.
/// </summary>
public class Link : MonoBehaviour {

	int id;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}



	void OnClick() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixlenix.sniperbackfree");
	}

}
