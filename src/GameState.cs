/// <summary>
/// The states of play and the seven modes; the host parses modes by these names.
/// </summary>
public enum GameState
{
	PLAY,
	PAUSE,
	QGAMEOVER,
	PROGRESS
}

public enum GameMode
{
	SniperMode,
	CompetitiveMode,
	KnifeMode,
	ZombieMode,
	EliteMode,
	BreakBomb,
	HostageRescue
}
