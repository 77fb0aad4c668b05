/*
 * Sets MyDefine.panelID to 1 and loads the menu scene when clicked.
 */
using UnityEngine;

public class BSetting : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

    void OnClick()
    {
        MyDefine.panelID = 1;
        Application.LoadLevel("menu");
    }
}
