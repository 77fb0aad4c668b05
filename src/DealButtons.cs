using UnityEngine;

/// <summary>
/// Switches the menu's panel: 0 map, 1 setting, 2 more, 3 rank. The new panel slides in, and
/// clicks on the menu buttons are ignored while it moves.
/// </summary>
public class DealButtons : MonoBehaviour {

	public GameObject[] panels;
	private int id = -1;
	private float theTime;
	private float moveTime = 0.3f;
	private Vector3 startPos = new Vector3(800, 0, 0);

	// Use this for initialization
	void Start () {
		SetID(MyDefine.panelID);
	}

	public void SetID(int newID) {
		if(newID == id)
			return;
		id = newID;
		for(int i = 0; i < panels.Length; i++) {
			panels[i].SetActive(i == id);
		}
		panels[id].transform.localPosition = startPos;
		theTime = 0;
		MyDefine.menuPanelIsMoving = true;
	}

	// Update is called once per frame
	void Update () {
		if(!MyDefine.menuPanelIsMoving)
			return;
		theTime += Time.deltaTime;
		float left = 1 - theTime / moveTime;
		if(left <= 0) {
			left = 0;
			MyDefine.menuPanelIsMoving = false;
		}
		panels[id].transform.localPosition = startPos * left;
	}
}
