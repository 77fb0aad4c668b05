/*
 * On Awake it loads the saved value into this UISlider: LSlider gets LValue, RSlide gets RValue,
 * and any other name gets Volum (default 1).
 */
using UnityEngine;

public class Slider : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(gameObject.name == "LSlider") {
			gameObject.GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("LValue", 0.5f);
		}
		else if(gameObject.name == "RSlide") {
			gameObject.GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("RValue", 0.5f);
		}
		else {
			gameObject.GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("Volum", 1f);
		}
	}
}
