/*
 * Timed message label: Show enables the UILabel with the text and restarts the timer, and Update
 * hides it once more than showTime (1 s) has passed.
 */
using UnityEngine;

public class Notice : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void Show(string s) {

		gameObject.GetComponent<UILabel>().enabled = true;
		gameObject.GetComponent<UILabel>().text = s;

		isShow = true;
		theTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(isShow) {
			theTime += Time.deltaTime;
			if(theTime > showTime) {
				gameObject.GetComponent<UILabel>().enabled = false;
				isShow = false;
			}
		}
	}

	private bool isShow;
	private float theTime;
	private float showTime = 1f;
}
