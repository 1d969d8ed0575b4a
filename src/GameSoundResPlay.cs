/*
 * Start registers this as GamePlayR.gameSoundResPlay; PlayWin and PlayLost play the win or loss
 * clip.
 */
using UnityEngine;

public class GameSoundResPlay : MonoBehaviour
{
	public AudioSource winSound;
	public AudioSource lostSound;

	void Start()
	{
		GamePlayR.gameSoundResPlay = this;
	}

	public void PlayWin()
	{
		winSound.Play();
	}

	public void PlayLost()
	{
		lostSound.Play();
	}
}
