/*
 * The player's blood and this round's shots and hits live in memory, while coins, rate and kill
 * counts and the per-mode totals are PlayerPrefs values read on each use. setCTJ, setSTJ, setKTJ
 * and setETJ each add one round, one win if won, and the round's kills and headshots to their
 * mode's keys, such as "CompetitiveRounds".
 */
using UnityEngine;

public class PlayerR
{
	public float blood = 100.0f;
	public int shootCount;
	public int shoothited;

	public int coins
	{
		get { return PlayerPrefs.GetInt("coins"); }
	}

	public int rateCount
	{
		get { return PlayerPrefs.GetInt("rateCount"); }
	}

	public void setCoins(int value)
	{
		PlayerPrefs.SetInt("coins", value);
	}

	public void addKillCount(int count)
	{
		AddSaved("killCount", count);
	}

	public void AddRateCount()
	{
		AddSaved("rateCount", 1);
	}

	public void setCTJ(bool win, int kills, int headshots)
	{
		AddModeTotals("Competitive", win, kills, headshots);
	}

	public void setSTJ(bool win, int kills, int headshots)
	{
		AddModeTotals("Sniper", win, kills, headshots);
	}

	public void setKTJ(bool win, int kills, int headshots)
	{
		AddModeTotals("Knife", win, kills, headshots);
	}

	public void setETJ(bool win, int kills, int headshots)
	{
		AddModeTotals("Elite", win, kills, headshots);
	}

	// A mode's totals: rounds played, rounds won, kills and headshots.
	void AddModeTotals(string mode, bool win, int kills, int headshots)
	{
		AddSaved(mode + "Rounds", 1);
		AddSaved(mode + "Wins", win ? 1 : 0);
		AddSaved(mode + "Kills", kills);
		AddSaved(mode + "Headshots", headshots);
	}

	/// <summary>
	/// An unsaved key reads as 0, so the first add saves the amount itself.
	/// </summary>
	static void AddSaved(string key, int amount)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
	}
}
