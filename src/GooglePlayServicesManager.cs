/*
 * Signs in to Google Play Games and posts scores to one of three leaderboards.
 */
using UnityEngine;

public class GooglePlayServicesManager : MonoBehaviour {
	public static GooglePlayServicesManager _instance;
	
	
	public static bool loginSuccessful;
	
	public static bool once;
	
	public string leaderboard1 ="YOUR_LEADERBOARD_ID_1";
	public string leaderboard2 ="YOUR_LEADERBOARD_ID_2";
	public string leaderboard3 ="YOUR_LEADERBOARD_ID_3";

	void Start () 
	{
		Debug.Log("aaaaaaaaaaaaaaaaa");
		// once is static, so only the first manager ever created activates the platform and signs
		// in. Managers created on later scene loads skip this and leave _instance unchanged.
		if(once==false)
		{
			_instance=this;
			once=true;
			GooglePlayGames.PlayGamesPlatform.Activate();
		
			Social.localUser.Authenticate((bool success) => 
			{
				if(success)
				{
				       	loginSuccessful=true;
				       	Debug.Log("success");
				}
				else    
				{
				       	Debug.Log("login unsuccessful");
				}
			});
		}
	}


	/// <summary>
	/// Reports the score if sign-in has succeeded. Otherwise it signs in first and reports only on
	/// success, without checking that report's result. The other two methods do the same for their
	/// own leaderboard fields.
	/// </summary>
	public void PostScoreOnLeaderBoard1(int levelCompleted)
	{
		Debug.Log("login is succcccccccc" + loginSuccessful);
		if (loginSuccessful ) 
		{
			Social.ReportScore( levelCompleted, leaderboard1, (bool success) => {
				if (success) 
				{
						Debug.Log ("Successfully uploaded");
				} 
				else 
				{
					Debug.Log ("Cant upload");
				}
			});
		}
		else
		{
			Social.localUser.Authenticate((bool success) => 
			{
				if(success)
				{
					loginSuccessful=true;
					Social.ReportScore( levelCompleted, leaderboard1, (bool successful) => {});
				}
				else    
				{
					Debug.Log("unsuccessful");
				}
			});
		}
		
	}
	
	
	
	
	
	public void PostScoreOnLeaderBoard2(int levelCompleted)
	{
		Debug.Log("post score");
		Debug.Log("login is succcccccccc" + loginSuccessful);
		if (loginSuccessful ) 
		{
			Social.ReportScore( levelCompleted, leaderboard2, (bool success) => {
				if (success) 
				{
						Debug.Log ("Successfully uploaded");
				} 
				else 
				{
					Debug.Log ("Cant upload");
				}
			});
		}
		else
		{
			Social.localUser.Authenticate((bool success) => 
			{
				if(success)
				{
					loginSuccessful=true;
					Social.ReportScore( levelCompleted, leaderboard2, (bool successful) => {});
				}
				else    
				{
					Debug.Log("unsuccessful");
				}
			});
		}
		
	}

	
	
	
	public void PostScoreOnLeaderBoard3(int levelCompleted)
	{
		Debug.Log("post score");
		Debug.Log("login is succcccccccc" + loginSuccessful);
		if (loginSuccessful ) 
		{
			Social.ReportScore( levelCompleted, leaderboard3, (bool success) => {
				if (success) 
				{
						Debug.Log ("Successfully uploaded");
				} 
				else 
				{
					Debug.Log ("Cant upload");
				}
			});
		}
		else
		{
			Social.localUser.Authenticate((bool success) => 
			{
				if(success)
				{
					loginSuccessful=true;
					Social.ReportScore( levelCompleted, leaderboard3, (bool successful) => {});
				}
				else    
				{
					Debug.Log("unsuccessful");
				}
			});
		}
		
	}

	
	
	/// <summary>
	/// Opens the platform's built-in leaderboard view.
	/// </summary>
	public void ShowLeaderBoard(){
		Debug.Log("showleaderboard called");
		Social.ShowLeaderboardUI();

	}

	void Update () 
	{
		

	}

}
