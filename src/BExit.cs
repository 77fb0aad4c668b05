/*
 * Opens an exit panel under the Camera object when the button is clicked or Escape is pressed, and
 * flags an interstitial ad to show either way; the shared MyDefine.isStoped flag stops a second
 * panel from opening while one is up.
 */
using UnityEngine;

public class BExit : MonoBehaviour
{

    public GameObject exitPanel;

    void Show()
    {
        GameObject panel = (GameObject)Instantiate(exitPanel);
        panel.transform.parent = GameObject.Find("Camera").transform;
        panel.transform.localPosition = new Vector3(0, 34, 0);
        panel.transform.localScale = new Vector3(1, 1, 1);
        MyDefine.isStoped = true;
    }

    void Start()
    {
        // Resets the time scale to normal when the scene starts.
        Time.timeScale = 1;
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

    void OnClick()
    {
        GameObject.FindGameObjectWithTag("Ad").GetComponent<MyAdManger>().isShow = true;
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
        if (!MyDefine.isStoped)
        {
            Show();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			GameObject.FindGameObjectWithTag("Ad").GetComponent<MyAdManger>().isShow = true;
            if (!MyDefine.isStoped)
            {
                Show();
            }
        }
    }
}
