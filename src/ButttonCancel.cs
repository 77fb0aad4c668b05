/*
 * Closes the panel holding this button by destroying its parent, and clears MyDefine.isStoped so
 * another panel may open.
 */
using UnityEngine;

public class ButttonCancel : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

    void OnClick()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
        Destroy(gameObject.transform.parent.gameObject);
        MyDefine.isStoped = false;
    }
}
