/*
 * Start registers this; ShowPlay shows or hides qPlay.
 */
using UnityEngine;

public class PlayUI : MonoBehaviour
{
	public static PlayUI playUIScript;
	public GameObject qPlay;

	void Start()
	{
		playUIScript = this;
	}

	public void ShowPlay(bool show)
	{
		qPlay.SetActive(show);
	}
}
