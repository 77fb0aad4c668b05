using UnityEngine;

/// <summary>
/// The right-hand look control; the scope lowers its sensitivity while aiming.
/// </summary>
public class RightControl : MonoBehaviour {
	public bool isAiming;
	public float sensitivity;

	// Use this for initialization
	void Start () {
		BackSensitivety();
	}

	public void SetSensitivety(float value) {
		sensitivity = value;
	}

	/// <summary>
	/// Restores the sensitivity saved on the setting panel.
	/// </summary>
	public void BackSensitivety() {
		sensitivity = PlayerPrefs.GetFloat("RValue", 0.5f);
	}
}
