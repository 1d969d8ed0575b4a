/*
 * Pause panel. ShowQPause stores the current game state, switches to PAUSE, sets the sensitivity
 * and smoothing sliders from GameR, and stops time with timeScale 0. The slider callbacks write
 * values back to GameR as the sliders move. Resume restores the stored state and time and applies
 * the values through GameR's setters, while Exit starts the same held-back async load of UI2 as
 * the results panel, with OnGUI driving the slider.
 */
using UnityEngine;
using System.Collections;

public class PauseUI : MonoBehaviour 
{
    public GameObject qPause;
    private GameState preState;
	public static string LScene = "UI2";
    public UISlider sensitivity;
    public UISlider smoothSpeedSlider;
    public UILabel sensitivityValue;
    public UILabel smoothSpeedLabel;

	public TweenScale ts;

	public static PauseUI pauseUIScript;
	// Use this for initialization
	void Start () 
	{
		pauseUIScript = this;
        qPause.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	public void ShowQPause()
	{
		Adunion4Unity.Instance.ShowFullScreenAd("11");
		Adunion4Unity.Instance.ShowBanner("8");
		Debug.Log ("+++ Game Paused");
		ts.ResetToBeginning ();
		ts.PlayForward();
        // The state from before the pause is kept in preState, and Resume below restores it.
        preState = GameR.gameState;
        GameR.SetGameState(GameState.PAUSE);
        // Slider position is value * 0.5 - 0.1, the inverse of the change handlers: 1.2 maps to
        // 0.5, and 0.5 maps back to (0.5 + 0.1) * 2 = 1.2. A slider range of 0 to 1 covers values
        // 0.2 to 2.2.
        sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
        sensitivityValue.text = "" + GameR.sensitivityValue;

        smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
        smoothSpeedLabel.text = "" + GameR.smoothSpeed;
		
        qPause.SetActiveRecursively(true);
		slider.gameObject.SetActive(false);
		Ads.ads.showAllAds();
		
		// Until Resume or Exit set timeScale back to 1, Invoke calls, which run on scaled time,
		// don't fire.
		Time.timeScale = 0;
	}
	
	public void SensitivityChange()
	{
        // Only GameR's field changes here; the setters are called on Resume.
        GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2.0f;
        sensitivityValue.text = GameR.sensitivityValue.ToString("0.00");
		
	}

    public void SmoothSpeedChange()
    {
        GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2.0f;
        smoothSpeedLabel.text = GameR.smoothSpeed.ToString("0.00");
    }

    public void PauseBtnResponse()
    {
        if (GameR.gameState == GameState.PROGRESS)
        {
            return;
        }
        string name = BtnClick.btnname;
        if ("Resume".Equals(name))
        {
            Time.timeScale = 1;
            // Returns to whatever state held before the pause, not to a fixed state.
            GameR.SetGameState(preState);
			Adunion4Unity.Instance.CloseBanner();
            qPause.SetActiveRecursively(false);

            GameR.SetSensitivityValue(GameR.sensitivityValue);
            GameR.SetSmoothSpeed(GameR.smoothSpeed);

            PlayUI.playUIScript.ShowPlay(true);
        }
        else if ("Exit".Equals(name))
        {
          
			Ads.ads.displayAdmob();
			StartCoroutine(loadScene());
			ShowProgressUI();
			
			// Time must run again, because CompleteSlider is started by Invoke, which waits on
			// scaled time and would never fire at timeScale 0.
			Time.timeScale = 1;

			GameR.gameManager.AddYDCount();
        }
		else if ("More".Equals(name))
		{
			UnityAds.unityads.ShowAds();
		}
		else if("FreeCoins".Equals(name))
		{
			Debug.Log("+++FreeCoinBtnInPause Onclick");
			UnityAds.unityads.ShowRewordAds();
		}
		else if("Game1".Equals(name))
		{
			U3dCallAndroid.OpenDownload("com.mountain.sniper.shoot.doing");

			Adunion4Unity.Instance.MoreGame();
		}
    }
	
	IEnumerator loadScene(){
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}
	
	private void OnGUI() {
		if(GameR.gameState.Equals(GameState.PROGRESS))
		{	
			slider.value = GameR.async.progress;
			if (GameR.async.progress >= 0.9f ||GameR.async.isDone)
			{
				Invoke("CompleteSlider" , 0.1f);
				slider.value = 1;
			}
		}
	}
	
	
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}
	
	public UISlider slider;
	
	public void ShowProgressUI()
	{
		GameR.SetGameState(GameState.PROGRESS);

		slider.gameObject.SetActive(true);
	}
}
