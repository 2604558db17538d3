// Stand-in for the Play Games sign-in service: signs in and out locally and opens nothing.
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public static event System.Action<bool> PlayGamesSignInEvent;
	public bool IsSignedIn { get; private set; }

	void Awake()
	{
		Instance = this;
	}
	public void PlayGamesButtonClick()
	{
		IsSignedIn = !IsSignedIn;
		Debug.Log("play games: signed " + (IsSignedIn ? "in" : "out"));
		if (PlayGamesSignInEvent != null)
		{
			PlayGamesSignInEvent(IsSignedIn);
		}
	}
	public void ShowLeaderBoard(string leaderboardId)
	{
		Debug.Log("play games: leaderboard " + (leaderboardId ?? "all"));
	}
	public void ShowAcheivements()
	{
		Debug.Log("play games: achievements");
	}
}
