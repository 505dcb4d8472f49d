/*
 * Shows the saved total score unchanged after a failed level, slides the title and buttons in with
 * staggered easeOutExpo moves, and, when gameConfigs.mee exists, uses Invoke by name to run the
 * level-fail ad action one second later.
 */
using UnityEngine;

public class LevelFailedCs : MonoBehaviour
{

	public TextMesh totalScoreTxt;
	public GameObject lcTitle;
	public GameObject nextBtn;
	public GameObject homeBtn;
	public GameObject mgBtn;

	void SowAd ()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, 1);
	}

	void Start ()
	{
		if (gameConfigs.mee) {
			Invoke ("SowAd", 1);
		}
		UiTween ();
		totalScoreTxt.text = PlayerPrefs.GetInt ("totalScore").ToString ();

	}

	private void UiTween ()
	{
		iTween.MoveFrom (lcTitle.gameObject, iTween.Hash ("y", 7.7f, "time", 1, "delay", .1f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (nextBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", .1f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (homeBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", .8f, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveFrom (mgBtn.gameObject, iTween.Hash ("y", -1f, "time", 1, "delay", 1.2f, "easetype", "easeOutExpo", "islocal", true));

	}
}
