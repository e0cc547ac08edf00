using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

#if UNITY_ANDROID

public class GPautentication : MonoBehaviour
{
	const float FontSizeMult = 0.05f;

	string mStatusText = "Ready.";
	bool mWaitingForAuth = false;


	public int scoreUpdate;


	public int L1score;
	public int L2score;
	public int L3score;
	public int L4score;
	public int L5score;
	public int L6score;
	public int L7score;

	public int L1V2score;
	public int L2V2score;
	public int L3V2score;
	public int L4V2score;
	public int L5V2score;

	public float L1score_old;
	public float L2score_old;
	public float L3score_old;
	public float L4score_old;
	public float L5score_old;
	public float L6score_old;
	public float L7score_old;

	public float L1V2score_old;
	public float L2V2score_old;
	public float L3V2score_old;
	public float L4V2score_old;
	public float L5V2score_old;

	bool stopReporting = false;
	
	bool stopAuthentication = false;
	
	bool successAuth = false;

	bool failedAuth = false;

	int currentLevelGP;

	void Start()
	{
		currentLevelGP = SceneManager.GetActiveScene().buildIndex;
		
		
		if(currentLevelGP == 0)
		{
			if(PlayerPrefs.HasKey("GPGS_OK"))
			{
				if (mWaitingForAuth) return;
				if (!Social.localUser.authenticated)
				{
					mWaitingForAuth = true;
					Social.localUser.Authenticate((bool success) => {
						mWaitingForAuth = false;
					});
				}
				
			}
		}

		

	}

	
	IEnumerator StartActivityIndicator()
	{

		#if UNITY_ANDROID
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		#endif
		Handheld.StartActivityIndicator();

		yield return null;
	}
	




	public void ShowLeaderboards()
	{
		Social.ShowLeaderboardUI();

		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen("Leaderboards Maze");
		
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen("Achievements Maze");

	}


	public void LeaderboardsButton()
	{
		StartCoroutine(StartActivityIndicator());
		
		
		
		if(!PlayerPrefs.HasKey("GPGS_OK"))
		{
			if (mWaitingForAuth) return;
			if (!Social.localUser.authenticated)
			{
				mWaitingForAuth = true;
				Social.localUser.Authenticate((bool success) => {
					
					if (success)
					{
						mWaitingForAuth = false;

						PlayerPrefs.SetString("GPGS_OK", "Authenticated");
						LeaderboardsUpdate ();
						AchievementsUpdate ();

						Handheld.StopActivityIndicator();
		

						ShowLeaderboards();


						if (GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("Successfully authenticated Maze");

					}
					else
					{
						Handheld.StopActivityIndicator();
						mWaitingForAuth = false;

						if (GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("Failed to auth Maze");
						
					}
					
				});
				
			}
			
		}
		else
		{
			if(PlayerPrefs.HasKey("GPGS_OK"))
			{
				Handheld.StopActivityIndicator();
				
				LeaderboardsUpdate ();
				
				ShowLeaderboards();
			}
		}
		
		
	}
	
	public void AchievementsButton()
	{
		StartCoroutine(StartActivityIndicator());



		if(!PlayerPrefs.HasKey("GPGS_OK"))
		{
			if (mWaitingForAuth) return;
			if (!Social.localUser.authenticated)
			{
				mWaitingForAuth = true;
				Social.localUser.Authenticate((bool success) => {
					
					if (success)
					{
						mWaitingForAuth = false;

						PlayerPrefs.SetString("GPGS_OK", "Authenticated");
						LeaderboardsUpdate ();
						AchievementsUpdate ();

						Handheld.StopActivityIndicator();

						ShowAchievements();


						if (GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("Successfully authenticated Maze");
						
					}
					else
					{
						Handheld.StopActivityIndicator();
						mWaitingForAuth = false;

						if (GoogleAnalytics.instance)
							GoogleAnalytics.instance.LogScreen("Failed to auth Maze");
						
					}
					
				});
				
			}
		}
		else
		{
			if(PlayerPrefs.HasKey("GPGS_OK"))
			{
				Handheld.StopActivityIndicator();

				AchievementsUpdate ();

				ShowAchievements();
				
				
			}
		}
		
		
	}



	void LeaderboardsUpdate()
	{

		L1score_old = PlayerPrefs.GetFloat("0HScoreHedge");
		L2score_old = PlayerPrefs.GetFloat("0HScore");
		L3score_old = PlayerPrefs.GetFloat("0HScoreRainy");
		L4score_old = PlayerPrefs.GetFloat("0HScoreCircle");
		L5score_old = PlayerPrefs.GetFloat("0HScoreVolcano");
		L6score_old = PlayerPrefs.GetFloat("0HScoreBirthday");
		L7score_old = PlayerPrefs.GetFloat("0HScoreMinecraft");

		L1V2score_old = PlayerPrefs.GetFloat("0HScore0V2");
		L2V2score_old = PlayerPrefs.GetFloat("0HScore1V2");
		L3V2score_old = PlayerPrefs.GetFloat("0HScore2V2");
		L4V2score_old = PlayerPrefs.GetFloat("0HScore3V2");
		L5V2score_old = PlayerPrefs.GetFloat("0HScore4V2");

		if(PlayerPrefs.HasKey("0HScoreHedge"))
		{
			L1score = Mathf.FloorToInt(L1score_old*1000f);
			Social.ReportScore(L1score, "LEADERBOARD_ID_LEVEL_1", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScore"))
		{
			L2score = Mathf.FloorToInt(L2score_old*1000f);
			Social.ReportScore(L2score, "LEADERBOARD_ID_LEVEL_2", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScoreRainy"))
		{
			L3score = Mathf.FloorToInt(L3score_old*1000f);
			Social.ReportScore(L3score, "LEADERBOARD_ID_LEVEL_3", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScoreCircle"))
		{
			L4score = Mathf.FloorToInt(L4score_old*1000f);
			Social.ReportScore(L4score, "LEADERBOARD_ID_LEVEL_4", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScoreVolcano"))
		{
			L5score = Mathf.FloorToInt(L5score_old*1000f);
			Social.ReportScore(L5score, "LEADERBOARD_ID_LEVEL_5", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScoreBirthday"))
		{
			L6score = Mathf.FloorToInt(L6score_old*1000f);
			Social.ReportScore(L6score, "LEADERBOARD_ID_LEVEL_6", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScoreMinecraft"))
		{
			L7score = Mathf.FloorToInt(L7score_old*1000f);
			Social.ReportScore(L7score, "LEADERBOARD_ID_LEVEL_7", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScore0V2"))
		{
			L1V2score = Mathf.FloorToInt(L1V2score_old*1000f);
			Social.ReportScore(L1V2score, "LEADERBOARD_ID_V2_LEVEL_1", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScore1V2"))
		{
			L2V2score = Mathf.FloorToInt(L2V2score_old*1000f);
			Social.ReportScore(L2V2score, "LEADERBOARD_ID_V2_LEVEL_2", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScore2V2"))
		{
			L3V2score = Mathf.FloorToInt(L3V2score_old*1000f);
			Social.ReportScore(L3V2score, "LEADERBOARD_ID_V2_LEVEL_3", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScore3V2"))
		{
			L4V2score = Mathf.FloorToInt(L4V2score_old*1000f);
			Social.ReportScore(L4V2score, "LEADERBOARD_ID_V2_LEVEL_4", (bool success) => {
			});
		}

		if(PlayerPrefs.HasKey("0HScore4V2"))
		{
			L5V2score = Mathf.FloorToInt(L5V2score_old*1000f);
			Social.ReportScore(L5V2score, "LEADERBOARD_ID_V2_LEVEL_5", (bool success) => {
			});
		}
	}

	void AchievementsUpdate()
	{
		//Game 1
		
		if(PlayerPrefs.HasKey("0HScoreHedge"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1_A", 100.0f, (bool success) => {
			});
			
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1_B", 100.0f, (bool success) => {
			});
			


		}
		if(PlayerPrefs.HasKey("0HScore"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_2", 100.0f, (bool success) => {
			});
		}
		if(PlayerPrefs.HasKey("0HScoreRainy"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_3", 100.0f, (bool success) => {
			});
		}
		//Game 1
		if(PlayerPrefs.HasKey("0HScoreCircle"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_4", 100.0f, (bool success) => {
			});
		}
		//Game 1
		if(PlayerPrefs.HasKey("0HScoreVolcano"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_5", 100.0f, (bool success) => {
			});
		}
		
		if(PlayerPrefs.HasKey("0HScoreBirthday"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_6", 100.0f, (bool success) => {
			});
		}
		
		if(PlayerPrefs.HasKey("0HScoreMinecraft"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_7", 100.0f, (bool success) => {
			});
		}


		//Game 2
		if(PlayerPrefs.HasKey("0HScore0V2"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_V2_LEVEL_1_A", 100.0f, (bool success) => {
			});
			
			Social.ReportProgress("ACHIEVEMENT_ID_V2_LEVEL_1_B", 100.0f, (bool success) => {
			});
			
			
		}
		
		//Game 2
		if(PlayerPrefs.HasKey("0HScore1V2"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_V2_LEVEL_2", 100.0f, (bool success) => {
			});
		}
		
		//Game 2
		if(PlayerPrefs.HasKey("0HScore2V2"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_V2_LEVEL_3", 100.0f, (bool success) => {
			});
		}
		//Game 2
		if(PlayerPrefs.HasKey("0HScore3V2"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_V2_LEVEL_4", 100.0f, (bool success) => {
			});
		}
		//Game 2
		if(PlayerPrefs.HasKey("0HScore4V2"))
		{
			Social.ReportProgress("ACHIEVEMENT_ID_V2_LEVEL_5", 100.0f, (bool success) => {
			});
		}
	}

}


#endif
