/*
 * Map selection button, one of six (BMap1–BMap6), that keeps MyDefine.mapID and the shown level
 * page in step. The button whose map is already selected builds the page at Start. A click on
 * another button moves the selection mark, recomputes the page from the level saved for that map
 * and replaces the page object. Pages are instantiated from the blocksList prefabs beside this
 * button as a single object named blocksToSelect. ShowNextBlockList and ShowPrevBlockList step the
 * page within 0–2, destroying the current page and leaving Update to spawn the new one.
 */
using UnityEngine;

public class MapPanelButtons : MonoBehaviour {

	private int mapID;
	/// <summary>
	/// Saved level for this map, read from the key blockIDMap plus the map ID; it is 1 when nothing
	/// is saved.
	/// </summary>
	private int blockIDMap = 1;
	private int blocksPerPage = 15;
	/// <summary>
	/// Index into blocksList, kept within 0–2 by the paging methods, so blocksList needs entries up
	/// to index 2.
	/// </summary>
	private int blocksListID;
	/// <summary>
	/// Set once the current page has been destroyed and a replacement must be spawned after it is
	/// gone.
	/// </summary>
	private bool isShow = false;
	public GameObject[] blocksList;


	void Start () {
		if(gameObject.name == "BMap1") {
			mapID = 1;
		}
		else if(gameObject.name == "BMap2") {
			mapID = 2;
		}
		else if(gameObject.name == "BMap3") {
			mapID = 3;
		}
		else if(gameObject.name == "BMap4") {
			mapID = 4;
		}
		else if(gameObject.name == "BMap5") {
			mapID = 5;
		}
		else if(gameObject.name == "BMap6") {
			mapID = 6;
		}

		// Only the button for the map already chosen sets up the panel at scene start, so the page
		// is built once.
		if(MyDefine.mapID == mapID) {
			gameObject.transform.FindChild("Selected").GetComponent<UISprite>().enabled = true;
			if(mapID < 4) {
				blockIDMap = PlayerPrefs.GetInt("blockIDMap" + mapID, 1);
				// Example: level 17 gives (17 - 1) / 15 = 1, the second page; levels 1–15 fall on
				// page 0 and 31–45 on page 2.
				blocksListID = (blockIDMap - 1) / blocksPerPage;
				ButtonDownUp.blocksListID = blocksListID;
				ShowBlocksToSelect();
				MyDefine.nowLevel = PlayerPrefs.GetInt ("blockIDMap" + MyDefine.mapID, 1);
			}
			else if(mapID > 3) {
				GameObject.Find("BNext").transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("BPrev").transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = false;
				
				blocksListID = 0;
				ShowBlocksToSelect();
			}
		}



	}

	void ShowBlocksToSelect () {

		// Keeps a single page object; if one named blocksToSelect still exists, nothing is
		// spawned.
		if(GameObject.Find("blocksToSelect") != null)
			return;

		GameObject blocks = (GameObject) Instantiate(blocksList[blocksListID]);
		blocks.transform.parent = gameObject.transform.parent;
		blocks.transform.localPosition = new Vector3(0f, 0f, 0f);
		blocks.transform.localScale = new Vector3(1f, 1f ,1f);
		blocks.name = "blocksToSelect";
	}

	public void ShowNextBlockList() {
		if(blocksListID == 2)
			return;
		// Destroy takes effect at the end of the frame, so the new page is spawned by Update once
		// the old one can no longer be found.
		Destroy(GameObject.Find("blocksToSelect"));
		blocksListID ++;
		isShow = true;
	}

	public void ShowPrevBlockList() {
		if(blocksListID == 0)
			return;
		Destroy(GameObject.Find("blocksToSelect"));
		blocksListID --;
		isShow = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isShow && GameObject.Find("blocksToSelect") == null) {
			isShow = false;
			ShowBlocksToSelect();
		}
	}

	void OnClick() {

		// Clicking the map that is already selected changes nothing.
		if(MyDefine.mapID == mapID)
						return;

		Click();
	}

	public void Click() {
		MyDefine.mapID = mapID;
		// Maps 1–3 and 4–6 form two groups; only the other two buttons of the clicked map's group
		// lose their selection mark.
		if(mapID == 2) {
			GameObject.Find("BMap1").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap3").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if(mapID == 3) {
			GameObject.Find("BMap1").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap2").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if(mapID == 4) {
			GameObject.Find("BMap5").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap6").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if(mapID == 5) {
			GameObject.Find("BMap4").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap6").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if(mapID == 6) {
			GameObject.Find("BMap4").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap5").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if(mapID == 1) {
			GameObject.Find("BMap2").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap3").transform.FindChild("Selected").GetComponent<UISprite>().enabled = false;
		}

		gameObject.transform.FindChild("Selected").GetComponent<UISprite>().enabled = true;

		// Paged maps: the saved level sets the page, and the paging buttons follow it. Page 0
		// hides Prev, page 2 hides Next, and page 1 shows both.
		if(mapID < 4) {
			MyDefine.nowLevel = PlayerPrefs.GetInt ("blockIDMap" + mapID, 1);
			blockIDMap = PlayerPrefs.GetInt ("blockIDMap" + mapID, 1);
			blocksListID = (blockIDMap - 1) / blocksPerPage;
			ButtonDownUp.blocksListID = blocksListID;
			Destroy(GameObject.Find("blocksToSelect"));
			isShow = true;
			MyDefine.nowLevel = PlayerPrefs.GetInt ("blockIDMap" + mapID, 1);
			if(blocksListID == 0) {
				GameObject.Find("BNext").transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("BPrev").transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = false;
				}
			else if(blocksListID == 2) {
				GameObject.Find("BPrev").transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("BNext").transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = false;
			}
			else {
				GameObject.Find("BNext").transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("BPrev").transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = true;
			}
		}
		else if(mapID > 3) {
			GameObject.Find("BNext").transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("BPrev").transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = false;

			Destroy(GameObject.Find("blocksToSelect"));

			blocksListID = 0;
			isShow = true;
		}
		else if (mapID == 0) {
			Destroy(GameObject.Find("blocksToSelect"));
		}
	}

}
