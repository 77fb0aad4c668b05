using UnityEngine;

/// <summary>
/// State that the scripts share across scenes.
/// </summary>
public class MyDefine {
	public static float volumn = 1f;
	public static bool isStoped;
	public static bool isBack;
	public static bool isBackToWelcome;
	public static bool menuPanelIsMoving;
	public static bool sceneMusicOn;
	/// <summary>
	/// The menu panel to open: 0 map, 1 setting, 2 more, 3 rank.
	/// </summary>
	public static int panelID;
	/// <summary>
	/// 0 while no level is chosen.
	/// </summary>
	public static int nowLevel;
	/// <summary>
	/// The first map is selected at first start.
	/// </summary>
	public static int mapID = 1;
}
