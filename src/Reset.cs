/*
 * Settings reset button: a click saves the defaults (both sensitivities 0.5, volume 1) to
 * PlayerPrefs and writes them straight into the three sliders and their labels.
 */
using UnityEngine;

public class Reset : MonoBehaviour {

	public UISlider volumeSlider;
	public UISlider lSlider;
	public UISlider rSlider;
	
	public UILabel volumeValue;
	public UILabel lValue;
	public UILabel rValue;
	
	void SetVolumn(float v) {
		gameObject.GetComponent<UIButtonSound>().volume = v;
		Debug.Log ("gdgd");
	}
	
	void OnClick () {
		PlayerPrefs.SetFloat("LValue", 0.5f);
		PlayerPrefs.SetFloat("RValue", 0.5f);
		PlayerPrefs.SetFloat("Volum", 1f);

		volumeSlider.sliderValue = 1f;
		lSlider.sliderValue = 0.5f;
		rSlider.sliderValue = 0.5f;
		
		volumeValue.text = "1";
		lValue.text = "0.5";
		rValue.text = "0.5";
	}
}
