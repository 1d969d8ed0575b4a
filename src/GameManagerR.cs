/*
 * Start registers this as GameR.gameManager and sets PLAY. bWin holds the round's result, and
 * AddYDCount adds one to the saved YDCount.
 */
using UnityEngine;

public class GameManagerR : MonoBehaviour
{
	public bool bWin;
	public static int rewardCoins;
	public GameObject[] effects;

	void Start()
	{
		GameR.gameManager = this;
		GameR.SetGameState(GameState.PLAY);
	}

	public void ClearEffect()
	{
		foreach (GameObject effect in effects)
		{
			effect.SetActive(false);
		}
	}

	// Counts the finished rounds.
	public void AddYDCount()
	{
		PlayerPrefs.SetInt("YDCount", PlayerPrefs.GetInt("YDCount") + 1);
	}
}
