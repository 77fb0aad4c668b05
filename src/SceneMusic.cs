/*
 * Starts the background music once at the saved Volum level and keeps its object alive across
 * scene loads, while MyDefine.sceneMusicOn stops later copies from starting it again.
 */
using UnityEngine;

public class SceneMusic : MonoBehaviour {
	
	void Awake()
	{
		if(!MyDefine.sceneMusicOn)
		{
			gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Volum",1f);
			gameObject.GetComponent<AudioSource>().Play();
			DontDestroyOnLoad(gameObject);
			MyDefine.sceneMusicOn = true;
		}
	}
	
	void Start()
	{
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = up.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call<string>("getPackageName");
	}
}
