using UnityEngine;

/// <summary>
/// BNext and BPrev turn the selected map's level list a page on or back.
/// </summary>
public class ButtonDownUp : MonoBehaviour {

	/// <summary>
	/// The page shown, 0 to 2; MapPanelButtons sets it when a map is picked.
	/// </summary>
	public static int blocksListID;

	void Start () {
		gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void OnClick() {
		MapPanelButtons map = GameObject.Find("BMap" + MyDefine.mapID).GetComponent<MapPanelButtons>();
		if(gameObject.name == "BNext") {
			if(blocksListID == 2)
				return;
			map.ShowNextBlockList();
			blocksListID ++;
		}
		else {
			if(blocksListID == 0)
				return;
			map.ShowPrevBlockList();
			blocksListID --;
		}
		// Prev is hidden on the first page and Next on the last page, as MapPanelButtons.Click does.
		Show("BPrev", blocksListID != 0);
		Show("BNext", blocksListID != 2);
	}

	void Show(string name, bool isShow) {
		GameObject.Find(name).transform.FindChild("Background").GetComponent<UISprite>().enabled = isShow;
		GameObject.Find(name).GetComponent<BoxCollider>().enabled = isShow;
	}
}
