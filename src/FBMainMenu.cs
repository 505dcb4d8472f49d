/*
 * Holds one shared instance whose ShareNew opens a fixed share link through Application.OpenURL.
 */
using UnityEngine;

public class FBMainMenu
{
	public static FBMainMenu Instance = new FBMainMenu ();

	public void ShareNew ()
	{
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.daldalor.bottleshooterexpert");
	}
}
