/*
 * The level-select screen for the second theme, laid out against an 800 by 1280 portrait
 * reference. Update checks clicks on the back button and on each unlocked level button, and opens
 * the level's scene directly after half a second. Start writes 8 to the UnlockTheme2 key before
 * locking, so buttons from index 8 on get the lock texture.
 */
using UnityEngine;
using System;

public class SelectLevel1 : MonoBehaviour {
	
	
	/// <summary>
	/// Opens the level scene by name directly, with no loading scene in between.
	/// </summary>
	void LoadNextLevel()
	{

		String level = "Level" + levelnum.ToString();
		LevelSelectionCs.selectedLevel = LevelSelection.level = levelnum;
		Application.LoadLevel (level);
	}

	public Texture locktex;
	public GUITexture BG, Back, loading;
	public GUITexture[] T1Levels;
	public  static int levelnum;
	private float buildTexPageWidth = 800;
	private float buildTexPageHeight = 1280;
	
	public static int  LevelClicked = 1;
	public GUITexture[] allTextures;

	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
				guitextureName.pixelInset = new Rect (0f, 0f,
				                                      Screen.width * (textureWidth / buildTexPageWidth),
				                                      Screen.height * (textureHeight / buildTexPageHeight));
		}

	void Start () {
	
		GuiTextureSizer (BG, 800,1280);
		GuiTextureSizer (loading, 800, 1280);
		GuiTextureSizer (Back, 300, 95);
		for(int i=0; i<T1Levels.Length; i++){
			GuiTextureSizer (T1Levels [i], 97, 89);
		}
		
		allTextures = GetComponentsInChildren<GUITexture>();
		
		for (int i = 0; i < allTextures.Length; i++){
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}
		if (PlayerPrefs.GetInt ("UnlockTheme2") <=0) {
						PlayerPrefs.SetInt ("UnlockTheme2", 1);
				}
		// Overwrites the default just set, so LockAll always works from 8.
		PlayerPrefs.SetInt ("UnlockTheme2", 8);

		LockAll ();
	}
	void LockAll()
	{
		// Indices below the stored value stay unlocked.
		for (int i = PlayerPrefs.GetInt("UnlockTheme2"); i < T1Levels.Length; i++) {
				
			T1Levels[i].GetComponent<GUITexture>().texture = locktex;
			
		}
	}
	
	void Update () {
				if (Input.GetMouseButtonDown(0)) {
						if (Back.GetScreenRect ().Contains (Input.mousePosition)) {
								Application.LoadLevel ("ThemeSelection");
						}
			
						for (int i = 0; i < T1Levels.Length; i++) {
								// A button counts as locked only by comparing its texture with
								// locktex.
								if (T1Levels [i].GetScreenRect ().Contains (Input.mousePosition) && T1Levels [i].GetComponent<GUITexture>().texture != locktex) {
										// Theme two numbers its levels after the first eight:
										// index 0 opens Level9.
										levelnum = i + 1 + 8;
										print (levelnum);

										// The loading overlay covers the half-second wait before
										// the scene loads.
										loading.GetComponent<GUITexture> ().enabled = true;
										Invoke ("LoadNextLevel", 0.5f);

								} 

						}
				}
		}

}
