/*
 * Spawns floating score labels over world positions. Start records itself as the static instance
 * used by other scripts, finds the UI panel and main camera, and precomputes screen-to-800x480
 * ratios.
 */
using UnityEngine;

public class ScoreLabel : MonoBehaviour {
    public Transform coinLabel;
    private Transform theLabel;
    private Vector3 labelPosNGUI = Vector3.zero;
    private Transform thePanel;
    private Camera theCamera;
    private float screenWidthR;
    private float screenHeightR;
    public static ScoreLabel theScoreLabel;

	// Use this for initialization
	void Start () {
        theScoreLabel = this;
        thePanel = GameObject.Find("Panel").transform;
        theCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        screenWidthR = 800f/Screen.width;
        screenHeightR = 480f / Screen.height;
	}
    public void Show(Vector3 posToShow, string name)
    {
        labelPosNGUI = theCamera.WorldToScreenPoint(posToShow);
        // Screen pixels are scaled to an 800x480 layout centered on the origin. On a
        // 1600-pixel-wide screen, x = 800 maps to -400 + 800*0.5 = 0.
        labelPosNGUI.x = -400 + labelPosNGUI.x * screenWidthR;
        labelPosNGUI.y = -240 + labelPosNGUI.y * screenHeightR;
        theLabel = (Transform)Instantiate(coinLabel);
        theLabel.parent = thePanel;
        theLabel.localScale = new Vector3(1, 1, 1);
        theLabel.localPosition = labelPosNGUI;
        // The label object is named after the caller's string, e.g. "l1".
        theLabel.gameObject.name = name;
    }
}
