// Stand-in for the leaderboard service: it only prints that it was asked.
using UnityEngine;

public class Highscore : MonoBehaviour
{
	public void ShowLeaderboard() => Debug.Log("Highscore: leaderboard asked for");
}
