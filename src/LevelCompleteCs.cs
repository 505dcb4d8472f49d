/*
 * Runs when a level is finished: it looks up a fixed reward for the level just played, adds it to
 * both the saved total score and the saved money, shows all three values, slides the UI in and
 * submits the level score to the leaderboard. If gameConfigs.mee exists, an ad action runs one
 * second later.
 */
using UnityEngine;
using Prime31;

public class LevelCompleteCs : MonoBehaviour
{

	private int levelScore;
	public TextMesh scoreTxt;
	public TextMesh totalScoreTxt;
	public TextMesh moneyTxt;
	public GameObject lcTitle;
	public GameObject nextBtn;
	public GameObject homeBtn;
	public GameObject shareBtn;
	public GameObject mgBtn;
	public static LevelCompleteCs _instance; 

	public GameObject freeGiftPopup;
	public GameObject blackBg;


	private int currentLevel;

	/// <summary>
	/// Invoke calls this method by its string name, so renaming it without updating the string
	/// stops the ad from running.
	/// </summary>
	void SowAd()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, 1);
	}

	void Start ()
	{
		if (gameConfigs.mee) {
			Invoke ("SowAd", 1);
		}
		blackBg.SetActive(false);
		_instance = this;
		// The level number must be read before AssignCurrentScore, which switches on it.
		currentLevel = LevelSelectionCs.selectedLevel;
		UiTween ();
		AssignCurrentScore ();
		// AssignCurrentScore has already run, so levelScore is set; for level 3 with a total of
		// 10000 both totals become 15000.
		PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") + levelScore);
		PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + levelScore);
		scoreTxt.text = levelScore.ToString ();
		totalScoreTxt.text = PlayerPrefs.GetInt ("totalScore").ToString ();
		moneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
		GSConfig.CheckAchievments ();
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, levelScore, string.Empty); 
	}

	private void AssignCurrentScore ()
	{
		print ("selected level is " + currentLevel);
		// Levels 1 to 20 each have a fixed reward (5 and 6 share 9000); any other number,
		// including 0, gets 1000.
		switch (currentLevel) {

		case 1:
			levelScore = 2000;
			break;

		case 2:
			levelScore = 3500;
			break;

		case 3:
			levelScore = 5000;
			break;

		case 4:
			levelScore = 6500;
			break;

		case 5:
			levelScore = 9000;
			break;

		case 6:
			levelScore = 9000;
			break;

		case 7:
			levelScore = 15000;
			break;

		case 8:
			levelScore = 17000;
			break;

		case 9:
			levelScore = 20000;
			break;

		case 10:
			levelScore = 22000;
			break;

		case 11:
			levelScore = 24000;
			break;

		case 12:
			levelScore = 26000;
			break;

		case 13:
			levelScore = 30000;
			break;

		case 14:
			levelScore = 32000;
			break;

		case 15:
			levelScore = 34000;
			break;

		case 16:
			levelScore = 35000;
			break;

		case 17:
			levelScore = 36000;
			break;

		case 18:
			levelScore = 38000;
			break;

		case 19:
			levelScore = 39000;
			break;

		case 20:
			levelScore = 40000;
			break;

		default :
			levelScore = 1000;
			break;
			

		}
	}

	private void UiTween ()
	{
		// MoveFrom starts each object at the given local y and eases it back to where it sits in
		// the scene, with delays of 0.1 to 1.2 seconds so the parts arrive one after another.
		iTween.MoveFrom (lcTitle.gameObject, iTween.Hash ("y", 7.7f, "time", 1, "delay", .1f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (nextBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", .1f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (homeBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", .8f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (shareBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", 1f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (mgBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", 1.2f, "easetype", "easeOutExpo", "islocal", true));

	}
}
