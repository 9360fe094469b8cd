/*
 * Drives the game's screens. On scene start it either shows the mode menu or, when a saved restart
 * flag is set, jumps straight into play. Each mode handler writes four PlayerPrefs mode keys with
 * exactly one set to "Selected", resets the score displays and shows the play screen. Update then
 * polls static flags set by other scripts (game over, tutorial complete) to post leaderboard
 * scores, count games for interstitial ads and switch to the end screens. Pause, continue, restart
 * and menu handlers change Time.timeScale, Global.CAN_SWIPE and the visible windows together, so
 * input and time stay in step with the screen shown.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIManager : tk2dUIBaseDemoController
{
	/// <summary>
	/// Assigned in Start, so other scripts can reach it only after this component has started.
	/// </summary>
	public static UIManager instance=null;
	public Transform UI_Home;
	public Transform UI_Mode;
	public Transform UI_GameComplete;
	public Transform UI_Pause;
	public Transform UI_Play;
	public GameObject Tute_Window;
	public GameObject myplayer;
	public GameObject restart, restart1;
	public GameObject scoreToUpload;
	public int scoreToBEuploadedThroughUiManager;
	public static bool TutorialComplete;

	public int scoreValue;

	private void Awake()
	{
	}
	bool levelRestartCheck;
	void showAd1()
	{
	}
	public GameObject UIScoring;
	public GameObject PanelTouch;
	private int value;
	public Transform RealPlayer;
	public static bool scorePosted;
	/// <summary>
	/// Static, so the count of finished games survives scene reloads; it sets how often an
	/// interstitial ad is shown.
	/// </summary>
	private static int Count;
	void Start () 
	{
		
		instance=this;
		// Positions are captured before any mode runs, because OnLivesRemain swaps the two score
		// objects and the other modes restore them from these saved values.
		OriginalScorePos = OriginalScore.transform.position;
		TndScorePos = TndScore.transform.position;

		TutorialComplete=false;
		Tute_Window.SetActive(false);
		Global.CAN_SWIPE=false;
		GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMainSound();
		// OnRestart writes "True"; it is set back to "false" below, so only the next load after a
		// restart skips the mode menu.
		if(PlayerPrefs.GetString("isRestart")=="True")
		{
			restart.SetActive(false);
			restart1.SetActive(false);
			Debug.Log("restart");
			BasketBallPlayer2.isGameOver=false;
			ShowWindow(UI_Play);
			HideWindow(UI_Home);
			PlayerPrefs.SetString("isRestart","false");
			Global.CAN_SWIPE=true;
			// Timed mode restarts its 60-second clock from the current time.
			if(PlayerPrefs.GetString("UnderMin").Equals("Selected"))
			{
				LevelManager.timer = 60f;
				LevelManager.t=Time.time;
			}
			if(RealPlayer.gameObject.CompareTag("BasketBallPlayer2"))
				StartCoroutine(playerIdle());
		}
		else
		{
			HideWindow(UI_Home);
			ShowWindow(UI_Mode);
		}
		Global.OnStart();			
	}

	/// <summary>
	/// Waits 0.2 seconds of scaled time before setting the idle animation flag.
	/// </summary>
	IEnumerator playerIdle()
	{
		yield return new WaitForSeconds(0.2f);
		RealPlayer.GetComponent<Animator>().SetBool("isIdle",true);
	}

	public void showAd()
	{
		Debug.Log ("second ad is coming");
	}

	void AlertButtonClicked()
	{
		PopupWindow.SetActive (true);
	}

	public void download()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
	}
	public void Quit()
	{
		Application.Quit ();
	}


	public GameObject OriginalScore, TndScore;

	private Vector3 OriginalScorePos;
	private Vector3 TndScorePos;
	void Update()
	{
		if (UnityEngine.Input.GetKeyDown(KeyCode.Escape)) {
				AlertButtonClicked ();
			
		}

        
        // Checked every frame, so the Time display follows whichever mode is stored in
        // PlayerPrefs.
        if (PlayerPrefs.GetString("UnderMin") == "Selected") {
			UI_Play.FindChild ("Time").gameObject.SetActive (true);
		} else {
			UI_Play.FindChild ("Time").gameObject.SetActive (false);
		}

		// The flag is cleared further down, so this block runs once per game over, on the frame
		// another script sets it.
		if (BasketBallPlayer2.isGameOver) 
		{
			
			TndScore.transform.parent.parent.gameObject.SetActive(false);
			if (BallScript.instance.itsTimeToCountScoreCount) {
				Debug.Log (BallScript.instance.scoreToBeUploadedFor5Lives);
				scoreValue=BallScript.instance.scoreToBeUploadedFor5Lives;
			}
			else
			{
				scoreToBEuploadedThroughUiManager=int.Parse (scoreToUpload.GetComponent<TextMesh>().text);
				Debug.Log(scoreToBEuploadedThroughUiManager);
			}
				


			// The score is read back from the displayed TextMesh, so that text must hold a plain
			// integer or int.Parse throws.
			scoreToBEuploadedThroughUiManager=int.Parse (scoreToUpload.GetComponent<TextMesh>().text);

			// Counts finished games for the ad cadence. For example, outside timed mode the second
			// game over shows an interstitial and resets Count to 0.
			Count++;



			if(PlayerPrefs.GetString("UmissUloose") == "Selected")
			{
                GooglePlayServicesManager._instance.PostScoreOnLeaderBoard1(scoreToBEuploadedThroughUiManager);
                Debug.Log("u miss u loose score" + scoreToBEuploadedThroughUiManager);
            }
			// scorePosted is reset by OnRestart and by LevelManager on each load, so in timed mode each
			// round posts only once.
			if(PlayerPrefs.GetString("UnderMin") == "Selected" && !scorePosted)
			{
                scorePosted = true;
				// In timed mode the ad fires once Count exceeds 2, for example on the third posted
				// round, because the Count==2 check below excludes timed mode.
				if(PlayerPrefs.GetInt("Remove_Adds")!=1 && Count>2)
				{
					Count=0;
					GoogleMobileAdsDemoScript.instance.ShowInterstitial();
				}
                GooglePlayServicesManager._instance.PostScoreOnLeaderBoard2(scoreToBEuploadedThroughUiManager);
				Debug.Log("under a minute score"+scoreToBEuploadedThroughUiManager);
			}
			// Lives mode posts the ball script's own score rather than the value parsed from the
			// text above.
			if(PlayerPrefs.GetString("LivesRemain") == "Selected")
			{
                GooglePlayServicesManager._instance.PostScoreOnLeaderBoard3(BallScript.instance.scoreToBeUploadedFor5Lives);
            }

            BasketBallPlayer2.isGameOver=false;
			Debug.Log("gameover"+BasketBallPlayer2.isGameOver);

			// Reaching Count==4 only resets the counter without showing an ad.
			if(PlayerPrefs.GetInt("Remove_Adds")!=1)
			{
				if(Count==2 && !PlayerPrefs.GetString("UnderMin").Equals("Selected"))
				{
					GoogleMobileAdsDemoScript.instance.ShowInterstitial();
					Count=0;
				}
				else if(Count==4)
				{
					Count=0;
				}
			}

			GameObject.Find("tk2dCamera0").GetComponent<AudioController>().StopMainSound();
			HideWindow(UI_Play);
			HideWindow(UI_Pause);
			ShowWindow(UI_GameComplete);
			Global.CAN_SWIPE=false;
		}
		// Another script signals the end of the tutorial through this static flag; clearing it
		// first makes the window open only once.
		if(TutorialComplete)
		{
			TutorialComplete=false;
				if(PlayerPrefs.GetInt("Remove_Adds")!=1)
				{
				if(Count==2)
				{
				}
				else if(Count==4)
				{
					Count=0;
				}
			}
			GameObject.Find("tk2dCamera0").GetComponent<AudioController>().StopMainSound();
			HideWindow(UI_Play);
			HideWindow(UI_Pause);

			// The tutorial window is shown instead of the game-complete screen.
			Tute_Window.SetActive(true);
			Global.CAN_SWIPE=false;

		}

		if (Input.GetKey(KeyCode.Escape) && !UI_Home.gameObject.activeSelf &&!UI_Mode.gameObject.activeSelf)
		{
		}
	}

	void OnPlay ()
	{
	}
	void OnTutorial ()
	{
	GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMainSound();
		TndScore.transform.position = TndScorePos;
		OriginalScore.transform.position =OriginalScorePos;
		
		// Writing all four keys leaves exactly one mode "Selected", which Update and the pause,
		// restart and continue handlers test.
		PlayerPrefs.SetString("LivesRemain","NotSelected");
		PlayerPrefs.SetString("UnderMin","NotSelected");
		PlayerPrefs.SetString("UmissUloose","NotSelected");
		PlayerPrefs.SetString("Tutorial","Selected");
		
		RealPlayer.GetComponent<Animator>().SetBool("isIdle",true);
		
 		HideWindow (UI_Mode);
		ShowWindow (UI_Play);
		Global.CAN_SWIPE = true;
		restart.SetActive(true);
		restart1.SetActive(true);
	}
	void OnUmissUloose ()
	{
		TndScore.transform.position = TndScorePos;
		OriginalScore.transform.position =OriginalScorePos;
		GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMainSound();
		
		PlayerPrefs.SetString("LivesRemain","NotSelected");
		PlayerPrefs.SetString("UnderMin","NotSelected");
		PlayerPrefs.SetString("UmissUloose","Selected");
        PlayerPrefs.SetString("Tutorial", "NotSelected");
		
		RealPlayer.GetComponent<Animator>().SetBool("isIdle",true);
		restart.SetActive(true);
		restart1.SetActive(true);
		
		
		
		
		HideWindow (UI_Mode);
		ShowWindow (UI_Play);
		Global.CAN_SWIPE = true;
	}
	void OnUnderMin ()
	{
		TndScore.transform.position = TndScorePos;
		levelRestartCheck = true;
		OriginalScore.transform.position =OriginalScorePos;
		GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMainSound();
		
		PlayerPrefs.SetString("LivesRemain","NotSelected");
		PlayerPrefs.SetString("UnderMin","Selected");
		PlayerPrefs.SetString("UmissUloose","NotSelected");
		PlayerPrefs.SetString("Tutorial","NotSelected");
		
		
		RealPlayer.GetComponent<Animator>().SetBool("isIdle",true);
		
		
		
		HideWindow (UI_Mode);
		ShowWindow (UI_Play);
		Global.CAN_SWIPE = true;
		
		// Starts the 60-second round clock, with LevelManager.t recording the start time.
		LevelManager.timer = 60f;
		LevelManager.t=Time.time;
		restart.SetActive(true);
		restart1.SetActive(true);
	}
	void OnLivesRemain ()
	{

		// Lives mode swaps the two score displays' positions; the other modes undo the swap from
		// the positions saved in Start.
		TndScore.transform.position = OriginalScorePos;

		OriginalScore.transform.position =TndScorePos;

		GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMainSound();
		PlayerPrefs.SetString("LivesRemain","Selected");
		PlayerPrefs.SetString("UnderMin","NotSelected");
		PlayerPrefs.SetString("UmissUloose","NotSelected");
		PlayerPrefs.SetString("Tutorial","NotSelected");
		
		RealPlayer.GetComponent<Animator>().SetBool("isIdle",true);
		
		HideWindow (UI_Mode);
		ShowWindow (UI_Play);

        // This is the only mode handler that enables the scoring object.
        UIScoring.SetActive(true);
        Debug.Log("i am enabled");
		Global.CAN_SWIPE = true;
		
		restart.SetActive(true);
		restart1.SetActive(true);
		
		
	}
	
	void OnBack ()
	{
		GameObject.Find("tk2dCamera0").GetComponent<AudioController>().StopMainSound();
		Application.LoadLevel (0);
	}
	void OnPause ()
	{
		// Hides the score group (TndScore's grandparent) while paused; OnContinue and OnRestart
		// show it again only in lives mode.
		TndScore.transform.parent.parent.gameObject.SetActive(false);

		// Time is nearly stopped rather than fully stopped; OnContinue, OnRestart and OnMenu set
		// it back to 1.
		Time.timeScale= 0.001f;
		ShowWindow (UI_Pause);
		HideWindow (UI_Play);
		Global.CAN_SWIPE = false;
	}
	/// <summary>
	/// Resets play in place. The player and camera return to a fixed start pose, the ball count
	/// goes back to five, the score to zero and the timer to 60 seconds, and the end and pause
	/// windows found by path are hidden.
	/// </summary>
	void OnRestart ()
	{
		GameObject.Find("tk2dCamera0").GetComponent<AudioController>().playMainSound();
		scorePosted = false;
		myplayer.transform.position=new Vector3(0,0,33.5f);
		Camera.main.transform.localPosition=new Vector3(0.8482191f, 4.709958f, 19.65528f);
		Camera.main.transform.localEulerAngles=new Vector3(353.1534f, 358.5572f, 0);
		if(PlayerPrefs.GetString("LivesRemain").Equals("Selected"))
		{
TndScore.transform.parent.parent.gameObject.SetActive(true);
		}
		PanelTouch.GetComponent<BoxCollider>().enabled = true;
		Time.timeScale=1;
		Global.CAN_SWIPE=true;
		BallScript.BallLeft=5;
		BasketBallPlayer2.isGameOver=false;
		BallScript.scoreCount = 0;
		// Start reads this flag on the next scene load.
		PlayerPrefs.SetString("isRestart","True");
		
		ShowWindow (UI_Play);
		if(GameObject.Find("GUI/UI_OnGameComplete"))
			GameObject.Find("GUI/UI_OnGameComplete").SetActive(false);
		
		if(GameObject.Find("GUI/UI_Pause"))
			GameObject.Find("GUI/UI_Pause").SetActive(false);
		
		// The timer is reset in every mode, not only in timed mode.
		LevelManager.timer = 60f;
		LevelManager.t=Time.time;
		
		if(GameObject.Find("GUI/UI_Scoring/Score/ScoreNo"))
			GameObject.Find("GUI/UI_Scoring/Score/ScoreNo").GetComponent<TextMesh>().text=value.ToString();
	}

    public GameObject PopupWindow;

    void OnLeaderboard ()
	{
        Debug.Log("leaderboard clicked");
        GooglePlayServicesManager._instance.ShowLeaderBoard();
	}
	/// <summary>
	/// Undoes OnPause: it restores normal time and swiping and swaps the pause window back for the
	/// play screen.
	/// </summary>
	void OnContinue ()
	{
		if(PlayerPrefs.GetString("LivesRemain").Equals("Selected"))
		{
			TndScore.transform.parent.parent.gameObject.SetActive(true);
		}
		Time.timeScale = 1;
		Global.CAN_SWIPE=true;
		ShowWindow (UI_Play);
		HideWindow (UI_Pause);
	}
	void OnMenu ()
	{
        PanelTouch.GetComponent<BoxCollider>().enabled = true;
			Global.CAN_SWIPE=true;
			Global.flag = true;
			// Time scale is restored before scene 0 loads, so a paused game does not carry its
			// near-zero time scale into the menu.
			Time.timeScale = 1;
			BallScript.BallLeft=5;
			BasketBallPlayer2.isGameOver=false;
			BallScript.scoreCount = 0;
			// OnRestart does not reload, so its flag is cleared here or the next game skips the mode menu.
			PlayerPrefs.SetString("isRestart","false");
			Application.LoadLevel (0);
	}
}
