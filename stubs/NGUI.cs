// Stand-in for NGUI, the UI kit that the scripts use: labels, sprites, sliders and button sounds, with
// only the members that the scripts call. A click is the host sending OnClick to the object.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIButtonSound : MonoBehaviour
{
	public float volume = 1f;
}

/// <summary>A new value is sent to the receiver's OnSliderChange(float).</summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			if (value == mValue) return;
			mValue = value;
			if (eventReceiver != null) eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
