/// <summary>
/// Holds the PlayerR that the host and the tests read and set.
/// </summary>
public class PlayerRManager
{
	public static PlayerR player = new PlayerR();
}
