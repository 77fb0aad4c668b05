/*
 * Shows its sprite for 1.5 seconds after OneShow, then hides it.
 */
using UnityEngine;

public class headShoot : MonoBehaviour {

    private float theTime;
    private bool isShow;
    private float oneShowTime=1.5f;
    public void OneShow()
    {
        // Calls while the sprite is showing are ignored and do not restart the timer.
        if (isShow)
            return;
        isShow = true;
        gameObject.GetComponent<UISprite>().enabled = true;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isShow)
        {
            theTime += Time.deltaTime;
            if (theTime > oneShowTime)
            {
                isShow = false;
                theTime = 0;
                gameObject.GetComponent<UISprite>().enabled = false;
            }
        }
    }
}
