/*
 * Shop entry for one gun, picked by the object's name (Gun1–Gun4), which sets its price and its
 * bit in the gunType bitmask kept in PlayerPrefs. Start reads ownership from that bit. A click
 * reports that the gun is already owned, buys it, or reports too little money through the sibling
 * Notice.
 */
using UnityEngine;

public class BuyGuns : MonoBehaviour {

	private int price = 2000;
	private Notice notice;
	private bool hasTheGun;


	private int gunType;
	private int gunBit;
	private string gunName;

	// Use this for initialization
	void Start () {
		gunType = PlayerPrefs.GetInt("gunType", 0);
		if(gameObject.name == "Gun1") {
			price = 4000;
			gunBit = 1;
			gunName = "M16A2";
			// Example: gunType 5 (binary 0101) has bit 0 set, so Gun1 is owned; Gun3 tests bit 2,
			// also set.
			if((gunType>>0 & 1) == 1) 
				hasTheGun = true;
		}
		else if(gameObject.name == "Gun2") {
			price = 10000;
			gunBit = 2;
			gunName = "W066";
			if((gunType>>1 & 1) == 1) 
				hasTheGun = true;
		}
		else if(gameObject.name == "Gun3") {
			price = 20000;
			gunBit = 4;
			gunName = "M870";
			if((gunType>>2 & 1) == 1) 
				hasTheGun = true;
		}
		else if(gameObject.name == "Gun4") {
			price = 20000;
			gunBit = 8;
			gunName = "Barrett";
			if((gunType>>3 & 1) == 1) 
				hasTheGun = true;
		}

		notice = gameObject.transform.parent.FindChild("Notice").GetComponent<Notice>();
	}


	void OnClick() {
		if(hasTheGun) {
			notice.Show("You already have the gun!");
		}
		else if(PlayerPrefs.GetInt("money", 0) >= price) {
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) - price);
			gameObject.transform.parent.FindChild("money").GetComponent<UILabel>().text = PlayerPrefs.GetInt("money", 0) + "";
			hasTheGun = true;
			// Adding the bit only works because hasTheGun blocks a repeat purchase; adding a bit
			// that is already set would carry into the next gun's bit.
			PlayerPrefs.SetInt("gunType", PlayerPrefs.GetInt("gunType", 0) + gunBit);
			notice.Show("You get " + gunName);
		}
		else {
			notice.Show("NO Enough money!");
		}
	}
}
