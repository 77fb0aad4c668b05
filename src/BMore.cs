/*
 * Welcome-screen button script. On start it sets its click volume from MyDefine.volumn and clears
 * MyDefine.isBack. A click asks the Cb-tagged MyCBManager to show more apps.
 */
using UnityEngine;

public class BMore : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call<string>("getPackageName");

		MyDefine.isBack = false;

	}
	float theTime;
	// Update is called once per frame
	void Update () {
		theTime += Time.deltaTime;
		// Waits 0.2 s after Start before acting on the flag raised by the menu's Back click, then
		// clears it so the Cb panel is shown only once per return.
		if(theTime > 0.2f && MyDefine.isBackToWelcome) {
			GameObject.FindGameObjectWithTag("Cb").GetComponent<MyCBManager>().isShow = true;
			MyDefine.isBackToWelcome = false;
		}
	}
	
	void OnClick() {
		GameObject.FindGameObjectWithTag("Cb").GetComponent<MyCBManager>().isShowMoreApp = true;
	}
}
