using UnityEngine;

/// <summary>
/// Reads the saved gun type on Awake. Bit 0 is tested, but no action is taken.
/// </summary>
public class InitWeapons : MonoBehaviour
{
	int gunType;
	public GameObject[] allWeapons;

	void Awake ()
	{
		gunType = PlayerPrefs.GetInt("gunType", 0);
		if ((gunType & 1) == 1)
		{
			
		}
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
