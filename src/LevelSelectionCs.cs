/*
 * On Start, registers the shared instance, shows the saved totalmoney and sets selectedLevel from
 * unlockedLevels.
 */
using UnityEngine;

public class LevelSelectionCs : MonoBehaviour
{
	public static LevelSelectionCs _instance;
	public static int selectedLevel;
	public TextMesh totalMoneyTxt;

	void Start ()
	{
		_instance = this;
		totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
		CurrentLevelsIndex ();
	}

	public void CurrentLevelsIndex ()
	{
		// A missing or zero unlockedLevels gives 1.
		selectedLevel = Mathf.Clamp (PlayerPrefs.GetInt ("unlockedLevels"), 1, int.MaxValue);
	}
}
