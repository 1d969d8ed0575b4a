/*
 * An item stack. Count and damage load from the key plus "Count" or "Damage", 0 when unsaved. The
 * setters always change the values in memory but save them only when save is true.
 */
using UnityEngine;

public class PropR
{
	readonly string key;
	int count;
	int damage;

	public PropR(string key)
	{
		this.key = key;
		count = PlayerPrefs.GetInt(key + "Count");
		damage = PlayerPrefs.GetInt(key + "Damage");
	}

	public int getCount()
	{
		return count;
	}

	public void setCount(int value, bool save)
	{
		count = value;
		if (save)
		{
			PlayerPrefs.SetInt(key + "Count", value);
		}
	}

	public int getDamage()
	{
		return damage;
	}

	public void setDamage(int value, bool save)
	{
		damage = value;
		if (save)
		{
			PlayerPrefs.SetInt(key + "Damage", value);
		}
	}
}
