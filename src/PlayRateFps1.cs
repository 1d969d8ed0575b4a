/*
 * Start registers this and hides the rate prompt; ShowPlayRate shows it again.
 */
using UnityEngine;

public class PlayRateFps1 : MonoBehaviour
{
	public static PlayRateFps1 playRateScript;
	public GameObject qRate;

	void Start()
	{
		playRateScript = this;
		qRate.SetActive(false);
	}

	public void ShowPlayRate()
	{
		qRate.SetActive(true);
	}
}
