/*
 * Drives the end-of-round panel. ShowGameOver is called with a loss reason. It sets the state to
 * QGAMEOVER, writes the result title, raises the stored level cap on a win and wears down the
 * selected armor and gloves, then calls ShowQOver one second later. ShowQOver fills the kills,
 * headshots, time and reward labels from the static counters of the current mode's manager and
 * pays out the coins; on a win it reveals stars one per second before ShowCBtn shows the continue
 * button. The button handler reads BtnClick.btnname, and the menu path loads UI2 asynchronously
 * with activation held back while OnGUI moves the slider.
 */
using UnityEngine;
using System.Collections;

public class OverUI : MonoBehaviour 
{
	/// <summary>
	/// Scene loaded by the menu button; being static, it is shared by every instance.
	/// </summary>
	public static string LScene = "UI2";
    public GameObject qOver;
	public UILabel kills;
	public UILabel headShots;
	public UILabel time;
	public UILabel reward;
	public GameObject levelObj;
	public UILabel level;
	public GameObject nextLevelBtn;
    private bool btnEnable;
	public UILabel result;
	public UILabel mode;
	/// <summary>
	/// Assigned in Start so other scripts can reach the panel; it stays null until Start has run.
	/// </summary>
	public static OverUI overUIScript;
		
	
	private GameObject go1,go2,go3;

	
	public GameObject[] starsParent;
	public GameObject[] stars;
	public GameObject starBg;
	public GameObject cBtn;
	// Use this for initialization
	
	void Start () 
	{
        // The panel starts hidden; ShowQOver turns it on.
        qOver.SetActive(false);
		
		overUIScript = this;
	}
	
	/// <summary>
	/// Needs stars indexes 0 to 2. Called before each panel show and before leaving for the menu,
	/// so stars lit in an earlier round don't stay on.
	/// </summary>
	void ClearAllStars()
	{
		stars[0].SetActive(false);
		stars[1].SetActive(false);
		stars[2].SetActive(false);
	}
	
	/// <summary>
	/// star1 to star3 are invoked by name from ShowQOver at one-second gaps, so renaming them
	/// breaks those Invoke strings.
	/// </summary>
	public void star1()
	{
		stars[0].SetActive(true);
	}
	
	public void star2()
	{
		stars[1].SetActive(true);
	}
	
	public void star3()
	{
		stars[2].SetActive(true);
	}
	/// <summary>
	/// With allowSceneActivation false the new scene does not replace this one until CompleteSlider
	/// sets it true. GameR.async is shared so that OnGUI can watch it.
	/// </summary>
	IEnumerator loadScene(){
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}
	// Update is called once per frame
	void Update () 
	{

	}
	
	
	
	public void ResponseQOverBtn()
	{
        // Clicks are ignored once the menu load has started, so a second press can't start another
        // load or reload.
        if (GameR.gameState == GameState.PROGRESS)
        {
            return;
        }
		string btnname = BtnClick.btnname;
		switch (btnname) 
		{
		case "RestartBtn":
			PlayerRManager.player.blood = 100.0f;
			qOver.SetActive(false);
			// ShowQOver already advanced the level counter on a win, so it is stepped back here
			// and the reload replays the same level. For example, level 5 won becomes 6 and is put
			// back to 5. Competitive mode keeps no level counter.
			if (GameR.gameManager.bWin) 
			{
				switch(GameR.modeManager.curMode)
				{
				case GameMode.SniperMode:
					GangsterManagerS.curSelectLevel--;
					break;
				case GameMode.BreakBomb:
					BreakBombModeManager.curSelectLevel--;
					break;
				case GameMode.HostageRescue:
					HostageRescueModeManager.curSelectLevel--;
					break;
				case GameMode.ZombieMode:
					ZombieQModeManager.curSelectLevel--;
					break;
				case GameMode.CompetitiveMode:
					break;
				}
			}
			// Reloading the loaded scene restarts the round; the mode managers' static level
			// fields keep their values across the reload.
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "MenuBtn":

			Ads.ads.displayAdmob();
			Adunion4Unity.Instance.ShowVideoAd("22");
			AdVedioCallBack.Instance.SetCallback(UnityAds.unityads.VideoCallBack);
			Adunion4Unity.Instance.ShowBanner("8");
			Debug.Log ("+++OnMenuBtn Click");
			ClearAllStars();
			// The coroutine starts the load, and ShowProgressUI switches the state to PROGRESS.
			// That state both blocks further clicks and makes OnGUI drive the slider.
			StartCoroutine(loadScene());
			ShowProgressUI();
			break;
		case "NextLevelBtn":
			PlayerRManager.player.blood = 100.0f;
			qOver.SetActive(false);
			// No decrement here: the level counter was already advanced on the win, so reloading
			// the scene starts the next level.
			Application.LoadLevel(Application.loadedLevel);
			break;
        case "RateBtn":
            U3dCallAndroid.rateGame();

            break;
        case "ShareBtn":
            U3dCallAndroid.ShareOther();

            break;
        case "RankBtn":
              U3dCallAndroid.ShowLeaderboardsRequested( GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex -1),GameR.mapManager.curMapIndex);
            break;
        case "MoreBtn":
            UnityAds.unityads.ShowAds();
            break;

		case "FreeCoins":
			UnityAds.unityads.ShowRewordAds();
			Debug.Log("+++ FreeCoinInOverUI OnClick");
			break;
			
		case "Game1":
			U3dCallAndroid.OpenDownload("com.mountain.sniper.shoot.doing");
			Adunion4Unity.Instance.MoreGame();
			break;
			
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Invoked one second after ShowGameOver. Each mode branch shows its own manager's counters,
	/// adds that round's kills to the player total and adds the reward to the coins.
	/// </summary>
	void ShowQOver()
	{
		QDT.qdt.ShowResult(false,false);
        btnEnable = false;
		ClearAllStars();
		GameR.gameManager.ClearEffect();
        qOver.SetActive(true);
		// The loading slider stays hidden until the menu button starts a load.
		slider.gameObject.SetActive(false);
		if (GameR.gameManager.bWin) 
		{
			GamePlayR.gameSoundResPlay.PlayWin();
			starBg.SetActive(true);
		} 
		else 
		{
			GamePlayR.gameSoundResPlay.PlayLost();
			starBg.SetActive(false);
		}
		
		switch(GameR.modeManager.curMode)
		{
		case GameMode.SniperMode:
			kills.text = "" + GangsterManagerS.gCountKilled_DefaultMode;
			PlayerRManager.player.addKillCount(GangsterManagerS.gCountKilled_DefaultMode);
			headShots.text = "" + GangsterManagerS.headshots;
			// Elapsed seconds since the manager's start time, truncated, so 75.9 shows as 75.
			time.text = "" + (int)(Time.time - GangsterManagerS.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			
			levelObj.SetActive(true);

			PlayerR player = PlayerRManager.player;

            player.setCoins(player.coins + GameManagerR.rewardCoins);
			// The label is written before the increment below, so it shows the level just played.
			level.text = "L" + GangsterManagerS.curSelectLevel;
			if (GameR.gameManager.bWin) 
			{
				// A win moves the counter to the next level, which the next-level button's reload
				// then plays; the restart button undoes this.
				GangsterManagerS.curSelectLevel++;
			}
			break;
		case GameMode.CompetitiveMode:
		case GameMode.KnifeMode:
			
			kills.text = "" + GangsterQModeManager.killedCount;
			PlayerRManager.player.addKillCount(GangsterQModeManager.killedCount);
			headShots.text = "" + GangsterQModeManager.headshots;
			time.text = "" + (int)(Time.time - GangsterQModeManager.playTime);
			int rewardCoins = GameManagerR.rewardCoins;
			if(GameR.modeManager.curMode == GameMode.CompetitiveMode)
			{
				reward.text = "" + rewardCoins;
				PlayerRManager.player.setCTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
			}
			else if(GameR.modeManager.curMode == GameMode.SniperMode)
			{
				reward.text = "" + rewardCoins;
				PlayerRManager.player.setSTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
			}
			else if(GameR.modeManager.curMode == GameMode.KnifeMode)
			{
				reward.text = "" + rewardCoins;
				PlayerRManager.player.setKTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
			}
			
			
			levelObj.SetActive(false);
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + rewardCoins);
			if (GameR.gameManager.bWin) 
			{
				PlayerR player1 = PlayerRManager.player;
				// The hit ratio picks the stars. Above 0.7 gives three, above 0.5 up to 0.7 gives
				// two, and anything else one: 8 of 10 is 0.8 for three, 6 of 10 gives two, and 5
				// of 10 (exactly 0.5) gives one. Stars appear one per second, and the continue
				// button a second after the last.
				float score = (float)player1.shoothited / player1.shootCount;
				if(score > 0.7f)
				{
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					Invoke("star3" ,3.0f);
					Invoke("ShowCBtn" ,4.0f);
				}
				else if(score <= 0.7f && score > 0.5f)
				{
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					
					Invoke("ShowCBtn" ,3.0f);
					
				}
				else
				{
					Invoke("star1" ,1.0f);

					
					Invoke("ShowCBtn" ,2.0f);
				}
			}
			else
			{
				// A loss shows no stars, only the continue button after one second.
				Invoke("ShowCBtn" ,1.0f);
			}
			break;
			
		case GameMode.ZombieMode:
			kills.text = "" + ZombieQModeManager.killedCount;
			PlayerRManager.player.addKillCount(ZombieQModeManager.killedCount);
			headShots.text = "" + ZombieQModeManager.headshots;
			time.text = "" + (int)(Time.time - ZombieQModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			
			levelObj.SetActive(true);
			PlayerR player2 = PlayerRManager.player;
			player2.setCoins(player2.coins + GameManagerR.rewardCoins);


			// Unlike the other modes, this label puts a colon after the L.
			level.text = "L:" + ZombieQModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) 
			{

                float score = (float)player2.shoothited / player2.shootCount;
				Debug.Log(player2.shoothited);
				Debug.Log(player2.shootCount);
				int starsCount = 0;
				Debug.Log("score:" + score);
				if(score > 0.7f)
				{
					starsCount = 3;
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					Invoke("star3" ,3.0f);
					Invoke("ShowCBtn" ,4.0f);
				}
				else if(score <= 0.7f && score > 0.5f)
				{
					starsCount = 2;
					
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					
					Invoke("ShowCBtn" ,3.0f);
					
				}
				else
				{
					starsCount = 1;

					Invoke("star1" ,1.0f);

					Invoke("ShowCBtn" ,2.0f);
				}
				
				// The stored star count is only raised, never lowered, so a weaker replay keeps
				// the best result. The level used is the one just played, because the increment
				// comes after.
				int preStarsCount =  GameR.modeManager.getStars(GameMode.ZombieMode, GameR.mapManager.curMapIndex -1, ZombieQModeManager.curSelectLevel);
				if(starsCount > preStarsCount)
				{
					GameR.modeManager.setStars(GameMode.ZombieMode,GameR.mapManager.curMapIndex -1, ZombieQModeManager.curSelectLevel,starsCount);
				}
				
				ZombieQModeManager.curSelectLevel ++;
			}
			else
			{
				Invoke("ShowCBtn" ,1.0f);
			}
			break;
		case GameMode.EliteMode:
			
			kills.text = "" + EliteQModeManager.killedCount;
			PlayerRManager.player.addKillCount(EliteQModeManager.killedCount);
			headShots.text = "" + EliteQModeManager.headshots;
			time.text = "" + (int)(Time.time - EliteQModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			
			// Elite rounds show no level and no stars; the continue button comes after one second
			// whatever the result.
			levelObj.SetActive(false);
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + GameManagerR.rewardCoins);
			PlayerRManager.player.setETJ(GameR.gameManager.bWin,EliteQModeManager.killedCount,EliteQModeManager.headshots);
			Invoke("ShowCBtn" ,1.0f);
			break;
		case GameMode.BreakBomb:
			kills.text = "" + BreakBombModeManager.killedCount;
			PlayerRManager.player.addKillCount(BreakBombModeManager.killedCount);
			headShots.text = "" + BreakBombModeManager.headshots;
			time.text = "" + (int)(Time.time - BreakBombModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			
			levelObj.SetActive(true);
			PlayerR player3 = PlayerRManager.player;
			player3.setCoins(player3.coins + GameManagerR.rewardCoins);
			
			
			level.text = "L" + BreakBombModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) 
			{
				
                float score = (float)player3.shoothited / player3.shootCount;
				Debug.Log(player3.shoothited);
				Debug.Log(player3.shootCount);
				int starsCount = 0;
				Debug.Log("score:" + score);
				// Here a round with no recorded hits also earns three stars, whatever the ratio.
				if(score > 0.7f || player3.shoothited == 0)
				{
					starsCount = 3;
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					Invoke("star3" ,3.0f);
					Invoke("ShowCBtn" ,4.0f);
				}
				else if(score <= 0.7f && score > 0.5f)
				{
					starsCount = 2;
					
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					
					Invoke("ShowCBtn" ,3.0f);
					
				}
				else
				{
					starsCount = 1;

					Invoke("star1" ,1.0f);

					Invoke("ShowCBtn" ,2.0f);
				}
				
				// The same best-only rule as the zombie branch, keyed by BreakBomb mode.
				int preStarsCount =  GameR.modeManager.getStars(GameMode.BreakBomb, GameR.mapManager.curMapIndex -1, BreakBombModeManager.curSelectLevel);
				if(starsCount > preStarsCount)
				{
					GameR.modeManager.setStars(GameMode.BreakBomb,GameR.mapManager.curMapIndex -1, BreakBombModeManager.curSelectLevel,starsCount);
				}
				
				BreakBombModeManager.curSelectLevel ++;
			}
			else
			{
				Invoke("ShowCBtn" ,1.0f);
			}
			break;
		case GameMode.HostageRescue:
			kills.text = "" + HostageRescueModeManager.killedCount;
			PlayerRManager.player.addKillCount(HostageRescueModeManager.killedCount);
			headShots.text = "" + HostageRescueModeManager.headshots;
			time.text = "" + (int)(Time.time - HostageRescueModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			
			levelObj.SetActive(true);
			PlayerR player4 = PlayerRManager.player;
			player4.setCoins(player4.coins + GameManagerR.rewardCoins);
			
			level.text = "L" + HostageRescueModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) 
			{
				
                float score = (float)player4.shoothited / player4.shootCount;
				Debug.Log(player4.shoothited);
				Debug.Log(player4.shootCount);
				int starsCount = 0;
				Debug.Log("score:" + score);
				// As in the bomb branch, zero recorded hits gives three stars.
				if(score > 0.7f || player4.shoothited == 0)
				{
					starsCount = 3;
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					Invoke("star3" ,3.0f);
					Invoke("ShowCBtn" ,4.0f);
				}
				else if(score <= 0.7f && score > 0.5f)
				{
					starsCount = 2;
					
					Invoke("star1" ,1.0f);
					Invoke("star2" ,2.0f);
					
					Invoke("ShowCBtn" ,3.0f);
					
				}
				else
				{
					starsCount = 1;

					Invoke("star1" ,1.0f);

					Invoke("ShowCBtn" ,2.0f);
				}
				
				int preStarsCount =  GameR.modeManager.getStars(GameMode.HostageRescue, GameR.mapManager.curMapIndex -1, HostageRescueModeManager.curSelectLevel);
				if(starsCount > preStarsCount)
				{
					GameR.modeManager.setStars(GameMode.HostageRescue,GameR.mapManager.curMapIndex -1, HostageRescueModeManager.curSelectLevel,starsCount);
				}
				
				HostageRescueModeManager.curSelectLevel ++;
			}
			else
			{
				Invoke("ShowCBtn" ,1.0f);
			}
			break;
		default:
			break;
		}
		
		// The in-play HUD is hidden once the results are shown.
		PlayUI.playUIScript.ShowPlay(false);
		
		Ads.ads.showAllAds();
        ShowRateDelay();
	}
    void EnableBtn() {
        btnEnable = true;
    }

    /// <summary>
    /// The rate prompt shows only while rateCount is below 3, and each showing calls AddRateCount.
    /// </summary>
    void ShowRateDelay() {
        if (PlayerRManager.player.rateCount < 3) {
            PlayRateFps1.playRateScript.ShowPlayRate();
            PlayerRManager.player.AddRateCount();
        }
    }
	
	/// <summary>
	/// reason only matters on a loss: 1 shows TIME UP and any other value shows YOU FAIL.
	/// </summary>
	public void ShowGameOver(int reason)
	{
		Adunion4Unity.Instance.ShowFullScreenAd("12");
		Debug.Log ("+++Game Clear");

        GameR.gameManager.AddYDCount();
		GameR.SetGameState(GameState.QGAMEOVER);
		
		
		if (GameR.gameManager.bWin) 
		{
			result.text = "YOU WIN!";
			result.color = Color.green;
			int curMapMaxLevel = 1;
			switch (GameR.modeManager.curMode) 
			{
			case GameMode.SniperMode:
				curMapMaxLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
				
				// Raises the stored cap by one only when the level just won is at or above it.
				// With cap 3, winning level 3 gives cap 4, while replaying level 2 leaves it at 3.
				// This runs before ShowQOver increments the level counter.
				if(GangsterManagerS.curSelectLevel >= curMapMaxLevel)
				{
                    GameR.modeManager.setSniperModeLevel(GameR.mapManager.curMapIndex - 1, curMapMaxLevel + 1);
				}
				levelObj.SetActive(true);
				level.text = "L" + GangsterManagerS.curSelectLevel;

                nextLevelBtn.SetActive(true);
                break;
			case GameMode.BreakBomb:
				curMapMaxLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
				if(BreakBombModeManager.curSelectLevel >= curMapMaxLevel)
				{
                    GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex - 1, curMapMaxLevel + 1);
				}
				
				


				levelObj.SetActive(true);
				level.text = "L" + BreakBombModeManager.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
			case GameMode.HostageRescue:
				curMapMaxLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
				if(HostageRescueModeManager.curSelectLevel >= curMapMaxLevel)
				{
					GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1,curMapMaxLevel + 1);
				}
				
				levelObj.SetActive(true);
				level.text = "L" + HostageRescueModeManager.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
				
				
			case GameMode.CompetitiveMode:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
				
				
			case GameMode.ZombieMode:
				// Zombie mode compares against a single level field rather than a per-map value,
				// and leaves levelObj and nextLevelBtn as they were.
				if(ZombieQModeManager.curSelectLevel >=  GameR.modeManager.zombieModeLevel)
				{
					GameR.modeManager.SetZombieModeLevel (ZombieQModeManager.curSelectLevel + 1);
				}
				break;
				
			default:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				
				break;
			}
		} 
		else 
		{
			
			if(reason == 1)
			{
				result.text = "TIME UP";
				result.color = Color.red;
			}
			else
			{
				result.text = "YOU FAIL";
				result.color = Color.gray;
			}
			nextLevelBtn.SetActive(false);
		}
		
		// Every finished round, win or loss, costs the selected armor one damage point. When
		// damage reaches 0 one piece is used up, so damage 1 and count 3 become 0 and 2. Nothing
		// changes while the count is 0.
		PropR armor = GameR.propManager.getCurSelectedArmor();
		if(armor.getCount() > 0)
		{
			armor.setDamage(armor.getDamage() - 1,false);
			if(armor.getDamage() <= 0)
			{
				armor.setCount(armor.getCount() - 1,false);
			}
			Debug.Log("armor.getDamage():" + armor.getDamage());
		}
		
		// Gloves wear down by the same rule as the armor above.
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		if(gloves.getCount() > 0)
		{
			gloves.setDamage(gloves.getDamage() - 1,false);
			if(gloves.getDamage() <= 0)
			{
				gloves.setCount(gloves.getCount() - 1,false);
			}
			Debug.Log("gloves.getDamage():" + gloves.getDamage());
		}
		
		// Invoke runs on scaled time, so the panel appears one game second later.
		Invoke("ShowQOver" , 1);
	}

    /// <summary>
    /// Invoked by name after the last star or after a loss; it shows the continue button and sets
    /// btnEnable.
    /// </summary>
    void ShowCBtn()  
    {
        cBtn.SetActive(true);
        EnableBtn();
     }

    void OnGUI()
    {

        // Runs only while a menu load is under way. OnGUI can run several times a frame, so
        // CompleteSlider may be scheduled more than once; each call only sets the activation flag.
        if(GameR.gameState.Equals(GameState.PROGRESS))
        {

            slider.value = GameR.async.progress;

            // Progress stops at 0.9 while activation is held back, so 0.9 rather than 1 marks the
            // end of loading; the slider is then shown full.
            if (GameR.async.progress >= 0.9f ||GameR.async.isDone)
            {
                Invoke("CompleteSlider" , 0.1f);
                slider.value = 1;
            }

        }
		
    }

    public void CompleteSlider()
    {
        // Lets the held-back scene switch in, which replaces this scene.
        GameR.async.allowSceneActivation = true;
    }
	
	public UISlider slider;

    /// <summary>
    /// Must follow the coroutine start, since OnGUI reads GameR.async as soon as the state is
    /// PROGRESS.
    /// </summary>
    public void ShowProgressUI()
    {
        GameR.SetGameState(GameState.PROGRESS);
        this.slider.gameObject.SetActive(true);
    }

}
