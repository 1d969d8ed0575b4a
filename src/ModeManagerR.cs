/*
 * Holds the current mode and reads and writes saved progress in PlayerPrefs. Sniper, bomb and
 * hostage levels are keyed by the mode's key plus the map index; zombie keeps one level for all
 * maps. Stars go under "Stars", the mode name, the map index, "_" and the level, so SniperMode on
 * map 0, level 2 uses "StarsSniperMode0_2", and unsaved stars read as 0.
 */
using UnityEngine;

// The levels are the highest unlocked on each map, 1 when none is saved.
public class ModeManagerR
{
	public GameMode curMode;

	public int zombieModeLevel
	{
		get { return PlayerPrefs.GetInt("ZombieModeLevel", 1); }
	}

	public void SetZombieModeLevel(int level)
	{
		PlayerPrefs.SetInt("ZombieModeLevel", level);
	}

	public int getSniperModeLevel(int mapIndex)
	{
		return PlayerPrefs.GetInt("SniperModeLevel" + mapIndex, 1);
	}

	public void setSniperModeLevel(int mapIndex, int level)
	{
		PlayerPrefs.SetInt("SniperModeLevel" + mapIndex, level);
	}

	public int getBombBreakModeLevel(int mapIndex)
	{
		return PlayerPrefs.GetInt("BombBreakModeLevel" + mapIndex, 1);
	}

	public void setBombBreakModeLevel(int mapIndex, int level)
	{
		PlayerPrefs.SetInt("BombBreakModeLevel" + mapIndex, level);
	}

	public int getHostageRescueModeLevel(int mapIndex)
	{
		return PlayerPrefs.GetInt("HostageRescueModeLevel" + mapIndex, 1);
	}

	public void setHostageRescueModeLevel(int mapIndex, int level)
	{
		PlayerPrefs.SetInt("HostageRescueModeLevel" + mapIndex, level);
	}

	public int getStars(GameMode mode, int mapIndex, int level)
	{
		return PlayerPrefs.GetInt("Stars" + mode + mapIndex + "_" + level);
	}

	public void setStars(GameMode mode, int mapIndex, int level, int stars)
	{
		PlayerPrefs.SetInt("Stars" + mode + mapIndex + "_" + level, stars);
	}
}
