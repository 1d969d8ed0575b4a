/*
 * Start registers this; ShowResult sets the win and lose banners separately, so both can be
 * hidden.
 */
using UnityEngine;

public class QDT : MonoBehaviour
{
	public static QDT qdt;
	public GameObject winBanner;
	public GameObject loseBanner;

	void Start()
	{
		qdt = this;
	}

	public void ShowResult(bool win, bool lose)
	{
		winBanner.SetActive(win);
		loseBanner.SetActive(lose);
	}
}
