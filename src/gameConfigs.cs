using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad and config manager: one a run, kept across scenes, starting the ad service when
/// it wakes if nothing has yet. runActions shows the ad of a page's step unless no-ads was bought;
/// jarToast shows the player a short message.
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	public static string MENU_page = "MENU_page";
	public static string INGAME_page = "INGAME_page";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
	public static string LEVELFAIL_page = "LEVELFAIL_page";
	public static string NoAdsDone = "NoAdsDone";

	public static event Action<bool> TesterEventIm;
	public bool isTester;

	void Awake ()
	{
		mee = this;
		DontDestroyOnLoad (gameObject);
		if (!Advertisement.isInitialized)
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}

	void Start ()
	{
		// Reported after the first scene's Start calls, so their listeners hear it.
		Invoke ("ReportTester", 0f);
	}

	void ReportTester ()
	{
		if (TesterEventIm != null)
			TesterEventIm (isTester);
	}

	public void runActions (string page, int step)
	{
		if (PlayerPrefs.GetString (NoAdsDone) == "true")
			return;
		if (Advertisement.IsReady ()) {
			Debug.Log ("ad for " + page + " step " + step);
			Advertisement.Show ();
		}
	}

	public void jarToast (string text)
	{
		Debug.Log ("Toast: " + text);
	}
}
