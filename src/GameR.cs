/*
 * Shared state in statics: the current GameState, the scene's GameManagerR, and managers created
 * once. Sensitivity and smooth speed start from their saved values, 1 when none is saved, and each
 * setter updates the field and the saved key together.
 */
using UnityEngine;

public class GameR
{
	public static GameState gameState;
	public static AsyncOperation async;
	public static GameManagerR gameManager;
	public static ModeManagerR modeManager = new ModeManagerR();
	public static MapManagerR mapManager = new MapManagerR();
	public static PropManagerR propManager = new PropManagerR();
	public static float sensitivityValue = PlayerPrefs.GetFloat("sensitivityValue", 1);
	public static float smoothSpeed = PlayerPrefs.GetFloat("smoothSpeed", 1);

	public static void SetGameState(GameState state)
	{
		gameState = state;
	}

	public static void SetSensitivityValue(float value)
	{
		sensitivityValue = value;
		PlayerPrefs.SetFloat("sensitivityValue", value);
	}

	public static void SetSmoothSpeed(float value)
	{
		smoothSpeed = value;
		PlayerPrefs.SetFloat("smoothSpeed", value);
	}
}
