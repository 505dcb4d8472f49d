/*
 * Runs a theme picker built from GUITextures laid out against an 800x1280 portrait reference.
 * Start sizes the three theme tiles, the Back button and the full-screen background. It then
 * rescales every GUITexture under this object by its current inset. Update hit-tests each left
 * click and loads the matching level-selection scene, or the main menu for Back.
 */
using UnityEngine;

public class ThemeSelection : MonoBehaviour
{
	public GUITexture Theme1;
	public GUITexture Theme2;
	public GUITexture Theme3;
	public GUITexture BG;
	public GUITexture Back;
	public GUITexture[] allTextures;
	/// <summary>
	/// Static, so the value survives scene loads. This class only gives it a starting value of 1.
	/// </summary>
	public static int themeselected = 1;

	float buildTexPageWidth = (800f);
	float buildTexPageHeight = (1280f);
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{

		// On a 1080x1920 screen, a 300x283 tile becomes 1080 * 300 / 800 = 405 by 1920 * 283 /
		// 1280 = 424.5 pixels.
		guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}



	void Start ()
	{
		GuiTextureSizer (Theme1, 300f, 283f);
		GuiTextureSizer (Theme2, 300f, 283f);
		GuiTextureSizer (Theme3, 300f, 283f);
		GuiTextureSizer (Back, 305f, 100f);
		// Passing the full reference size makes the background fill the screen.
		GuiTextureSizer (BG, 800, 1280f);

		// The result also includes this object's own GUITexture, if it has one.
		allTextures = transform.GetComponentsInChildren<GUITexture> ();
		for (int i = 0; i < allTextures.Length; i++) {
			GuiTextureSizer (allTextures [i], allTextures [i].pixelInset.width, allTextures [i].pixelInset.height);
		}
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			// Each texture is tested on its own, so overlapping rects can each trigger a load in
			// the same click.
			if (Theme1.GetScreenRect ().Contains (Input.mousePosition)) {

				Application.LoadLevel ("LevelSelection1");
			}
			if (Theme2.GetScreenRect ().Contains (Input.mousePosition)) {
			
				Application.LoadLevel ("LevelSelection2");
			}
			if (Theme3.GetScreenRect ().Contains (Input.mousePosition)) {
	
				Application.LoadLevel ("LevelSelection3");
			}
			if (Back.GetScreenRect ().Contains (Input.mousePosition)) {

				Application.LoadLevel ("MainMenu");
			}
		}
	}
}
