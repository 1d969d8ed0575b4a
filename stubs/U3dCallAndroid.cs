// Stand-in for the game's Android side: each call logs one line with its arguments.
using UnityEngine;

public class U3dCallAndroid
{
	public static void rateGame()
	{
		Debug.Log("+++ android: rateGame");
	}

	public static void ShareOther()
	{
		Debug.Log("+++ android: ShareOther");
	}

	public static void ShowLeaderboardsRequested(int level, int mapIndex)
	{
		Debug.Log("+++ android: ShowLeaderboardsRequested " + level + " " + mapIndex);
	}

	public static void OpenDownload(string packageName)
	{
		Debug.Log("+++ android: OpenDownload " + packageName);
	}
}
