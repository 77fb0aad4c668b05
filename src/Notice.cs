using UnityEngine;

public class Notice : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// A new message restarts the timer, so the label stays up for one second after the latest
	/// call.
	/// </summary>
	public void Show(string s) {

		gameObject.GetComponent<UILabel>().enabled = true;
		gameObject.GetComponent<UILabel>().text = s;

		isShow = true;
		t = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(isShow) {
			t += Time.deltaTime;
			if(t > showTime) {
				gameObject.GetComponent<UILabel>().enabled = false;
				isShow = false;
			}
		}
	}

	private bool isShow;
	private float t;
	private float showTime = 1f;
}
