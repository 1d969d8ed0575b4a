/*
 * A console host for the game's result and pause screens. BuildScene creates the objects and
 * components that the scripts use, wires their fields, and runs one engine frame so that each
 * Start registers its static. Main then reads one command per line from standard input. Command
 * sets the statics and fields that a played round or a tap would set, calls the screen script, and
 * runs engine frames so that delayed steps happen. Status prints the resulting state, labels and
 * saved progress after each command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: plays Unity's part. BuildScene joins the game scene as the Unity scene holds it, the
// engine stand-in runs its frames, and the player's commands come one a line from standard input.
public class Program
{
	/// <summary>
	/// Printed when a command fails to parse. The numbers in round are counts and whole seconds,
	/// and slide takes a 0..1 slider value.
	/// </summary>
	const string usage = "usage: round <Mode> <win|lose|timeup> <kills> <headshots> <hits> <shots> <seconds> <reward>"
		+ " | equip <count> <damage> | pause | slide <sensitivity|smooth> <0..1> | click <Button>";
	/// <summary>
	/// Each name becomes an object carrying BtnClick, keyed by that name for the click command;
	/// NextLevelBtn also serves as the result panel's next-level button.
	/// </summary>
	static readonly string[] buttonNames = { "RestartBtn", "NextLevelBtn", "MenuBtn", "RateBtn", "ShareBtn", "RankBtn",
		"MoreBtn", "FreeCoins", "Game1", "Resume", "Exit", "More" };
	static Dictionary<string, GameObject> buttons;

	static void Main()
	{
		BuildScene();
		Console.WriteLine(Status());
		string line;
		// ReadLine gives null at end of input, which ends the program.
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line);
				Console.WriteLine(Status());
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException)
			{
				Console.WriteLine(usage);
			}
		}
	}

	/// <summary>
	/// AddComponent hands MonoBehaviours to the engine, so their Start runs on the next Engine.Run,
	/// not here.
	/// </summary>
	static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Three objects numbered from 1, such as star1, star2 and star3.
	/// </summary>
	static GameObject[] Objects(string name)
	{
		return Enumerable.Range(1, 3).Select(i => new GameObject(name + i)).ToArray();
	}

	public static void BuildScene()
	{
		// Clears behaviours and pending Invokes left by an earlier build, which matters because
		// the tests build once per test.
		Engine.LoadScene("Game");
		buttons = buttonNames.ToDictionary(name => name, name => Make<BtnClick>(name).gameObject);

		OverUI over = Make<OverUI>("OverUI");
		over.qOver = new GameObject("qOver");
		over.kills = Make<UILabel>("kills");
		over.headShots = Make<UILabel>("headShots");
		over.time = Make<UILabel>("time");
		over.reward = Make<UILabel>("reward");
		over.levelObj = new GameObject("levelObj");
		over.level = Make<UILabel>("level");
		over.nextLevelBtn = buttons["NextLevelBtn"];
		over.result = Make<UILabel>("result");
		over.mode = Make<UILabel>("mode");
		over.starsParent = Objects("starParent");
		over.stars = Objects("star");
		over.starBg = new GameObject("starBg");
		over.cBtn = new GameObject("cBtn");
		// Starts hidden; the tests expect the result panel to show it after the stars.
		over.cBtn.SetActive(false);
		over.slider = Make<UISlider>("overSlider");

		PauseUI pause = Make<PauseUI>("PauseUI");
		pause.qPause = new GameObject("qPause");
		pause.sensitivity = Make<UISlider>("sensitivity");
		pause.smoothSpeedSlider = Make<UISlider>("smoothSpeedSlider");
		pause.sensitivityValue = Make<UILabel>("sensitivityValue");
		pause.smoothSpeedLabel = Make<UILabel>("smoothSpeedLabel");
		pause.ts = Make<TweenScale>("ts");
		pause.slider = Make<UISlider>("pauseSlider");

		Make<PlayUI>("PlayUI").qPlay = new GameObject("qPlay");
		QDT qdt = Make<QDT>("QDT");
		qdt.winBanner = new GameObject("winBanner");
		qdt.loseBanner = new GameObject("loseBanner");
		Make<PlayRateFps1>("PlayRateFps1").qRate = new GameObject("qRate");
		GameSoundResPlay sound = Make<GameSoundResPlay>("GameSoundResPlay");
		sound.winSound = new GameObject("winSound").AddComponent<AudioSource>();
		sound.lostSound = new GameObject("lostSound").AddComponent<AudioSource>();
		Make<GameManagerR>("GameManagerR").effects = Objects("effect");
		// One frame (Run always plays at least one) runs every Start. It comes last because Start
		// registers statics such as GameR.gameManager, and PlayRateFps1.Start uses qRate, so the
		// fields must already be wired.
		Engine.Run(0);
	}

	public static void Command(string line)
	{
		// Runs of spaces are ignored; an empty line leaves no words, so w[0] throws and the usage
		// is printed.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
		case "round":
			GameMode mode = Enum.Parse<GameMode>(w[1]);
			if (w[2] != "win" && w[2] != "lose" && w[2] != "timeup")
			{
				throw new FormatException();
			}
			int kills = int.Parse(w[3]);
			int headshots = int.Parse(w[4]);
			// The stars come from hits out of shots: in the tests, 8 of 10 gives 3 stars, 6 gives
			// 2 and 5 gives 1.
			PlayerRManager.player.shoothited = int.Parse(w[5]);
			PlayerRManager.player.shootCount = int.Parse(w[6]);
			// The result panel counts the round's time a second after the round ends.
			float playTime = Time.time + 1 - int.Parse(w[7]);
			GameManagerR.rewardCoins = int.Parse(w[8]);
			GameR.modeManager.curMode = mode;
			// Both lose and timeup leave bWin false; only the ShowGameOver argument below tells
			// them apart.
			GameR.gameManager.bWin = w[2] == "win";
			// CompetitiveMode and KnifeMode share one set of counters.
			switch (mode)
			{
			case GameMode.SniperMode:
				GangsterManagerS.gCountKilled_DefaultMode = kills;
				GangsterManagerS.headshots = headshots;
				GangsterManagerS.playTime = playTime;
				break;
			case GameMode.CompetitiveMode:
			case GameMode.KnifeMode:
				GangsterQModeManager.killedCount = kills;
				GangsterQModeManager.headshots = headshots;
				GangsterQModeManager.playTime = playTime;
				break;
			case GameMode.EliteMode:
				EliteQModeManager.killedCount = kills;
				EliteQModeManager.headshots = headshots;
				EliteQModeManager.playTime = playTime;
				break;
			case GameMode.ZombieMode:
				ZombieQModeManager.killedCount = kills;
				ZombieQModeManager.headshots = headshots;
				ZombieQModeManager.playTime = playTime;
				break;
			case GameMode.BreakBomb:
				BreakBombModeManager.killedCount = kills;
				BreakBombModeManager.headshots = headshots;
				BreakBombModeManager.playTime = playTime;
				break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.killedCount = kills;
				HostageRescueModeManager.headshots = headshots;
				HostageRescueModeManager.playTime = playTime;
				break;
			}
			OverUI.overUIScript.ShowGameOver(w[2] == "timeup" ? 1 : 0);
			// This is 160 frames of 1/32 s. In the tests the panel opens a second after the round
			// ends, and the stars and buttons finish by the fifth second.
			Engine.Run(5);
			break;
		case "equip":
			// Both items get the same count and damage, and both are saved.
			foreach (PropR prop in new[] { GameR.propManager.getCurSelectedArmor(), GameR.propManager.getCurSelectedGloves() })
			{
				prop.setCount(int.Parse(w[1]), true);
				prop.setDamage(int.Parse(w[2]), true);
			}
			break;
		case "pause":
			PauseUI.pauseUIScript.ShowQPause();
			// The pause sets timeScale to 0 in the tests, so these frames move no game time and no
			// pending Invoke comes due.
			Engine.Run(1);
			break;
		case "slide":
			// Invariant culture makes "0.9" parse the same under any locale.
			float value = float.Parse(w[2], CultureInfo.InvariantCulture);
			if (w[1] == "sensitivity")
			{
				// The handler runs after the value is set. In the tests, 0.9 gives sensitivity
				// 2.00 and a smooth value of 0.4 gives 1.00.
				PauseUI.pauseUIScript.sensitivity.value = value;
				PauseUI.pauseUIScript.SensitivityChange();
			}
			else if (w[1] == "smooth")
			{
				PauseUI.pauseUIScript.smoothSpeedSlider.value = value;
				PauseUI.pauseUIScript.SmoothSpeedChange();
			}
			else
			{
				throw new FormatException();
			}
			break;
		case "click":
			GameObject button = buttons[w[1]];
			// Runs BtnClick.OnClick, which stores the name in BtnClick.btnname before a panel
			// handler is called.
			button.SendMessage("OnClick");
			// An inactive button counts as unreachable; when both panels are open, the pause panel
			// gets the tap.
			if (button.activeSelf && PauseUI.pauseUIScript.qPause.activeSelf)
			{
				PauseUI.pauseUIScript.PauseBtnResponse();
			}
			else if (button.activeSelf && OverUI.overUIScript.qOver.activeSelf)
			{
				OverUI.overUIScript.ResponseQOverBtn();
			}
			else
			{
				Console.WriteLine(w[1] + ": no open panel shows it");
			}
			Engine.Run(1);
			break;
		default:
			throw new FormatException();
		}
	}

	static string Status()
	{
		OverUI over = OverUI.overUIScript;
		PauseUI pause = PauseUI.pauseUIScript;
		ModeManagerR modes = GameR.modeManager;
		// Maps count from 1 but the saved keys count from 0, so the default map 1 reads index 0.
		int map = GameR.mapManager.curMapIndex - 1;
		int level = 0, unlocked = 0;
		// CompetitiveMode, KnifeMode and EliteMode keep no levels, so both values stay 0 and the
		// star list prints as [].
		switch (modes.curMode)
		{
		case GameMode.SniperMode:
			level = GangsterManagerS.curSelectLevel;
			unlocked = modes.getSniperModeLevel(map);
			break;
		case GameMode.ZombieMode:
			level = ZombieQModeManager.curSelectLevel;
			unlocked = modes.zombieModeLevel;
			break;
		case GameMode.BreakBomb:
			level = BreakBombModeManager.curSelectLevel;
			unlocked = modes.getBombBreakModeLevel(map);
			break;
		case GameMode.HostageRescue:
			level = HostageRescueModeManager.curSelectLevel;
			unlocked = modes.getHostageRescueModeLevel(map);
			break;
		}
		PropR armor = GameR.propManager.getCurSelectedArmor();
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		return "state " + GameR.gameState + ", timeScale " + Time.timeScale + ", scene " + Application.loadedLevelName
			+ "\n  result " + over.result.text + " " + over.result.color
			+ "\n  " + string.Join(", ", new[] { over.kills, over.headShots, over.time, over.reward, over.level }.Select(l => l.gameObject.name + " " + l.text))
			+ ", stars shown " + over.stars.Count(s => s.activeSelf) + ", coins " + PlayerRManager.player.coins
			+ "\n  " + modes.curMode + " level " + level + ", unlocked " + unlocked + ", saved stars by level ["
			+ string.Join(" ", Enumerable.Range(1, unlocked).Select(l => modes.getStars(modes.curMode, map, l))) + "]"
			+ "\n  sensitivity " + pause.sensitivityValue.text + ", smooth " + pause.smoothSpeedLabel.text
			+ ", armour " + armor.getCount() + "/" + armor.getDamage() + ", gloves " + gloves.getCount() + "/" + gloves.getDamage();
	}
}
