using UnityEngine;

/// <summary>
/// The map scene's level: brings its enemies in one after another, keeps the score, shows an enemy's
/// life bar, shows the buy panel, and goes back to the menu once the level is won.
/// </summary>
public class Level : MonoBehaviour {
	public static Level theLevel;
	/// <summary>
	/// The key of each map's saved score, the one its ScoreMap label reads; index 0 is unused.
	/// </summary>
	public static string[] scoreKeys = {"", "total1", "total2", "total3", "scoreMapThree", "scoreMapFour", "scoreMapSix"};
	public GameObject[] enemies;
	public float appearTime = 3f;
	public UISlider lifeBar;
	public GameObject buyPanel;
	public bool isEnemyAllAppear;
	public bool isLevelUp;
	private int enemyID;
	private float theTime;
	private float lifeBarTime;
	private float lifeBarShowTime = 1f;

	void Awake () {
		theLevel = this;
		// The counts are static, so each scene starts them afresh.
		Enemy.enemyNumNow = 0;
		EnemyMap3.enemyNumNow = 0;
		Zombie.enemyNumNow = 0;
	}

	// Update is called once per frame
	void Update () {
		if(isLevelUp) {
			// LevelUp has saved the next level; the menu opens on the map panel with it picked.
			isLevelUp = false;
			MyDefine.isBack = true;
			MyDefine.panelID = 0;
			Application.LoadLevel("menu");
			return;
		}
		if(lifeBar.gameObject.activeSelf) {
			lifeBarTime += Time.deltaTime;
			if(lifeBarTime > lifeBarShowTime) {
				lifeBar.gameObject.SetActive(false);
			}
		}
		if(isEnemyAllAppear || MyDefine.isStoped)
			return;
		theTime += Time.deltaTime;
		// The first enemy comes in at once, the others appearTime apart.
		if(enemyID > 0 && theTime < appearTime)
			return;
		theTime = 0;
		GameObject enemy = (GameObject)Instantiate(enemies[enemyID]);
		enemyID ++;
		enemy.name = "Enemy" + enemyID;
		if(enemy.GetComponent<Enemy>() != null) {
			Enemy.enemyNumNow ++;
		}
		else if(enemy.GetComponent<Zombie>() != null) {
			Zombie.enemyNumNow ++;
		}
		else {
			EnemyMap3.enemyNumNow ++;
		}
		isEnemyAllAppear = enemyID == enemies.Length;
	}

	/// <summary>
	/// Adds the points to the money and to the map's saved score.
	/// </summary>
	public void AddScore(int score) {
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + score);
		PlayerPrefs.SetInt(scoreKeys[MyDefine.mapID], PlayerPrefs.GetInt(scoreKeys[MyDefine.mapID], 0) + score);
	}

	/// <summary>
	/// Shows the life bar at pos with life - cut of it left, for a moment.
	/// </summary>
	public void SetEnemyLifeBar(float life, float cut, Transform pos) {
		lifeBar.gameObject.SetActive(true);
		lifeBar.transform.position = pos.position;
		lifeBar.sliderValue = life - cut;
		lifeBarTime = 0;
	}

	/// <summary>
	/// Stops the game and puts the buy panel under "Panel".
	/// </summary>
	public void ShowBuyPanel() {
		MyDefine.isStoped = true;
		GameObject panel = (GameObject)Instantiate(buyPanel);
		panel.transform.parent = GameObject.Find("Panel").transform;
		panel.transform.localPosition = new Vector3(0, 0, 0);
		panel.transform.localScale = new Vector3(1, 1, 1);
	}
}
