/// <summary>
/// Holds the sound player that GameSoundResPlay.Start registers.
/// </summary>
public class GamePlayR
{
	public static GameSoundResPlay gameSoundResPlay;
}
