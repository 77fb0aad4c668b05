/*
 * Menu scene setup. Awake loads the saved highest level for map 1 or 2 into MyDefine.nowLevel,
 * leaving it untouched for other maps, and loads the volume. Start unpauses, spawns the rating
 * panel when coming back while the "showRatePanel" pref is 1, and asks the object tagged "Ad" to
 * show its banner.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    private bool isBack;
    private float theTime;
    public GameObject ratePanel;
    private bool showedCB;

    private void Awake()
    {
        if (MyDefine.mapID == 1)
        {
            MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap1",1);
        }
        else if (MyDefine.mapID == 2)
        {
            MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap2",1);
        }
        MyDefine.volumn = PlayerPrefs.GetFloat("Volum", 1);
    }
	// Use this for initialization
	void Start () {
        MyDefine.isStoped = false;
        showedCB = false;
        isBack = MyDefine.isBack;
        // The pref defaults to 1, so the panel appears until something stores a different value.
        if (isBack && PlayerPrefs.GetInt("showRatePanel", 1) == 1)
        {
            GameObject rate=(GameObject)Instantiate(ratePanel);
            // The panel is parented under "Panel", then its local position and scale are reset.
            rate.transform.parent = GameObject.Find("Panel").transform;
            rate.transform.localPosition = new Vector3(0,0,0);
            rate.transform.localScale = new Vector3(1,1,1);
        }
        MyDefine.isBackToWelcome = true;
        if (GameObject.FindGameObjectWithTag("Ad") != null)
            GameObject.FindGameObjectWithTag("Ad").GetComponent<MyAdManger>().ShowBanner(true);
	}
}
