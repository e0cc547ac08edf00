/*
 * Ends the level once, when the character enters this exit zone or EndGame is called. The random
 * level only reports its end; any other level keeps its time as the best one when none is kept
 * or it is lower, under the keys that the menu and the leaderboards read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndTimer2 : MonoBehaviour
{
	public bool EndOfLevel;
	public bool EndOfLevelRandom;

	static readonly string[] scoreKeySuffix = { null, "Hedge", "", "Rainy", "Circle", "Volcano", "Birthday", "Minecraft", "0V2", "1V2", "2V2", "3V2", "4V2" };

	void OnTriggerEnter(Collider other)
	{
		EndGame();
	}

	public void EndGame()
	{
		if (EndOfLevel || EndOfLevelRandom)
			return;

		int levelID = SceneManager.GetActiveScene().buildIndex;
		if (levelID == 13)
		{
			EndOfLevelRandom = true;
			return;
		}

		EndOfLevel = true;
		string suffix = scoreKeySuffix[levelID];
		string scoreKey = "0HScore" + suffix;
		float levelTime = Time.timeSinceLevelLoad;
		if (!PlayerPrefs.HasKey(scoreKey) || PlayerPrefs.GetFloat(scoreKey) > levelTime)
		{
			PlayerPrefs.SetFloat(scoreKey, levelTime);
			PlayerPrefs.SetString("0HScoreString" + suffix, levelTime.ToString("0.00") + " s");
		}
	}
}
