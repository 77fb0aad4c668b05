/*
 * Level-select button whose object name is its level number. Start reads the highest unlocked
 * level for the current map from PlayerPrefs, gives unlocked buttons a different background
 * sprite, and shows the check mark only on the level held in MyDefine.nowLevel. A click on an
 * unlocked, unselected button moves the check mark to it. While the static isCheck is true, every
 * button re-syncs its check mark each frame.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {
    private int topLevel;
    private int myLevel;
    public static bool isCheck=false;
    private float theTime;

	// Use this for initialization
	void Start () {
        // int.Parse throws if the object name is not an integer.
        myLevel = int.Parse(gameObject.name);
        // The key is built from the map, e.g. mapID 2 gives "blockIDMap2". The default of 1 keeps
        // level 1 unlocked on a fresh save.
        topLevel = PlayerPrefs.GetInt("blockIDMap" + MyDefine.mapID, 1);
        if (topLevel >= myLevel)
        {
            gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_70";
        }
        if (MyDefine.nowLevel == myLevel)
        {
            gameObject.transform.FindChild("CheckSprite").GetComponent<UISprite>().enabled = true;
        }
        else
        {
            gameObject.transform.FindChild("CheckSprite").GetComponent<UISprite>().enabled = false;
        }
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}
    void OnClick()
    {
        if (myLevel > topLevel)
            return;
        if (myLevel == MyDefine.nowLevel)
            return;
        // The previously selected button is found by its name, which is the level number.
        if (GameObject.Find(MyDefine.nowLevel.ToString()) != null)
        {
            GameObject.Find(MyDefine.nowLevel.ToString()).transform.FindChild("CheckSprite").GetComponent<UISprite>().enabled = false;
        }
        gameObject.transform.FindChild("CheckSprite").GetComponent<UISprite>().enabled = true;
        MyDefine.nowLevel = myLevel;
    }

    // Update is called once per frame
    void Update()
    {
        if (isCheck)
        {
            theTime += Time.deltaTime;
            // Each button keeps its own timer, but isCheck is shared. The first button past one
            // second clears it for all of them.
            if (theTime > 1.0f)
            {
                isCheck = false;
                theTime = 0;
            }

                            if (MyDefine.nowLevel == myLevel)
                                {
                                    gameObject.transform.FindChild("CheckSprite").GetComponent<UISprite>().enabled = true;
                                }
                                else
                                {
                                    gameObject.transform.FindChild("CheckSprite").GetComponent<UISprite>().enabled = false;
                                }
        }
    }
}
