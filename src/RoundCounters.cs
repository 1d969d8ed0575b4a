// What the round counts, set by the round as it is played; playTime is the Time.time it began.
public class GangsterManagerS
{
	/// <summary>
	/// The level being played, starting at 1; the tests expect a win to move it to 2 and RestartBtn
	/// to set it back.
	/// </summary>
	public static int curSelectLevel = 1;
	public static int gCountKilled_DefaultMode;
	public static int headshots;
	public static float playTime;
}

/// <summary>
/// Shared by CompetitiveMode and KnifeMode; like EliteQModeManager, it keeps no level.
/// </summary>
public class GangsterQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class EliteQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class ZombieQModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class BreakBombModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class HostageRescueModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}
