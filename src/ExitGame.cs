/*
 * Quits the application when this button is clicked.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
    }

    void OnClick()
    {
        Application.Quit();
    }
}
