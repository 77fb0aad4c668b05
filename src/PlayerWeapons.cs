using UnityEngine;

public class PlayerWeapons : MonoBehaviour {
	/// <summary>
	/// The camera's field of view, set by the scope.
	/// </summary>
	public static int fieldOfView = 60;
}
