using UnityEngine;

/// <summary>
/// Reads the saved gun type on Awake and makes each owned gun active: bit i of gunType for
/// allWeapons[i], in the order that BuyGuns numbers Gun1 to Gun4.
/// </summary>
public class InitWeapons : MonoBehaviour
{
	int gunType;
	public GameObject[] allWeapons;

	void Awake ()
	{
		gunType = PlayerPrefs.GetInt("gunType", 0);
		for (int i = 0; i < allWeapons.Length; i++)
		{
			if ((gunType >> i & 1) == 1)
			{
				allWeapons[i].SetActive(true);
			}
		}
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
