// Stand-in for the leaderboard service (a game-services sign-in service in the shipped game): no
// sign-in or server here; it keeps the best score reported to each board and prints a board when it
// is opened.
using System.Collections.Generic;
using UnityEngine;

public static class GameServices
{
	static Dictionary<string, long> best = new Dictionary<string, long>();

	internal static void Reset()
	{
		best.Clear();
	}

	public static void ReportScore(string board, long score)
	{
		long old;
		if (!best.TryGetValue(board, out old) || score > old) best[board] = score;
	}

	public static void ShowLeaderboard(string board)
	{
		long score;
		Host.Report("leaderboard " + board + ": " + (best.TryGetValue(board, out score) ? "best " + score : "no score"));
	}
}
