using UnityEngine;

/// <summary>
/// Reports each map's saved score to its leaderboard and opens the board.
/// </summary>
public class Leaderboards : MonoBehaviour {

	public void submitScore1() { Submit(1); }
	public void submitScore2() { Submit(2); }
	public void submitScore3() { Submit(3); }
	public void submitScore4() { Submit(4); }
	public void submitScore5() { Submit(5); }
	public void submitScore6() { Submit(6); }

	public void show1() { Show(1); }
	public void show2() { Show(2); }
	public void show3() { Show(3); }
	public void show4() { Show(4); }
	public void show5() { Show(5); }
	public void show6() { Show(6); }

	void Submit(int map) {
		// Read under the same key that the map's ScoreMap label shows.
		GameServices.ReportScore("map" + map, PlayerPrefs.GetInt(Level.scoreKeys[map], 0));
	}

	void Show(int map) {
		GameServices.ShowLeaderboard("map" + map);
	}
}
