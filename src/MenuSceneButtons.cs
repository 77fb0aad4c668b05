using UnityEngine;

/// <summary>
/// Shared script for the six menu-scene buttons, each told apart by its object name. Map, Setting,
/// More and Rank act as tabs: a click swaps the four tab sprites and passes the tab id to the
/// DealButtons component on BackGround. Play loads the game scene for MyDefine.mapID, and Back
/// returns to the Welcome scene. Clicks are dropped while MyDefine.menuPanelIsMoving is set.
/// </summary>
public class MenuSceneButtons : MonoBehaviour {

	/// <summary>
	/// Role taken from the object name: 0 BMap, 1 BSetting, 2 BMore, 3 BRank, 4 BBack, 5 BPlay; any
	/// other name leaves 0.
	/// </summary>
	int id;

	DealButtons db;
	// Use this for initialization
	void Start () {
	
		if(gameObject.name == "BBack") {
			id = 4;
		}
		else if(gameObject.name == "BRank") {
			id = 3;
		}
		else if(gameObject.name == "BMap") {
			id = 0;
		}
		else if(gameObject.name == "BPlay") {
			id = 5;
		}
		else if(gameObject.name == "BSetting") {
			id = 1;
		}
		else if(gameObject.name == "BMore") {
			id = 2;
		}

		db = GameObject.Find("BackGround").GetComponent<DealButtons>();

		// Gives the tab of the panel open on entry its active sprite; BPlay sets panelID to 0
		// before loading this scene.
		if(MyDefine.panelID == 0) {
			if(id == 0) {
				gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_26";
			}
		}
		else if(MyDefine.panelID == 1) {
			if(id == 1) {
				gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_28";
			}
		}

		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void Update () {
		// Only the BBack instance polls the Escape and Menu keys.
		if(id != 4)
						return;
		if(Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu)) {
			Application.LoadLevel("Welcome");
		}

	}

	void OnClick() {

		if(MyDefine.menuPanelIsMoving)
						return;

		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
		if(id == 5) {

			// With no level chosen, Play switches to the map panel instead of loading a game
			// scene.
			if(MyDefine.nowLevel == 0) {
				db.SetID(0);
				return;
			}

			// Maps share scenes in pairs: 1 and 4 load CS, 2 and 5 ice_world, and 3 and 6 AWP_Map.
			if(MyDefine.mapID == 1 || MyDefine.mapID == 4) {
				Application.LoadLevel("CS");
				
			}
			else if(MyDefine.mapID == 2 || MyDefine.mapID == 5) {
				Application.LoadLevel("ice_world");
			}
			else if(MyDefine.mapID == 3 || MyDefine.mapID == 6) {
				Application.LoadLevel("AWP_Map");
			}
			GameObject.Find("LabelLoading").GetComponent<UILabel>().enabled = true;
			return;
		}
		else if(id == 4) {
			// BMore reads this flag and clears it after the Welcome scene starts.
			MyDefine.isBackToWelcome = true;
			Application.LoadLevel("Welcome");
			return;
		}
		else if(id == 0) {
			// Each tab branch sets all four tab sprites, so the clicked tab gets its active sprite
			// and the rest their normal one.
			GameObject.Find("BRank").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_13";
			GameObject.Find("BMap").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_26";
			GameObject.Find("BSetting").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_15";
			GameObject.Find("BMore").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_29";
		}
		else if(id == 1) {
			GameObject.Find("BRank").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_13";
			GameObject.Find("BMap").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_11";
			GameObject.Find("BSetting").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_28";
			GameObject.Find("BMore").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_29";
		}
		else if(id == 2) {
			GameObject.Find("BRank").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_13";
			GameObject.Find("BMap").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_11";
			GameObject.Find("BSetting").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_15";
			GameObject.Find("BMore").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_10";
		}
		else if(id == 3) {
			GameObject.Find("BRank").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_27";
			GameObject.Find("BMap").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_11";
			GameObject.Find("BSetting").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_15";
			GameObject.Find("BMore").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_29";
		}


		// Play and Back have already returned, so only tab clicks reach the panel switch.
		db.SetID(id);
	}

}
