/*
 * Shows a sound toggle made of two GUITextures, where only one of the pair is active at a time.
 * Start scales the background and both toggle textures from a 1280x800 reference layout to the
 * current screen. It then rescales every GUITexture under this object by its current inset. Update
 * hit-tests left clicks against the toggles, swaps which one is shown and pauses or resumes all
 * audio through AudioListener.pause.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
	public GUITexture Soundbg;
	public GUITexture SoundONdummy;
	public GUITexture SoundOFFdummy;
	public GUITexture[] allTextures;

	float buildTexPageWidth = (1280f);
	float buildTexPageHeight = (800f);
	/// <summary>
	/// Scales a reference-layout size to the screen and pins the inset to the origin. For example,
	/// a width of 157 on a 1920-wide screen gives 1920 * 157 / 1280 = 235.5 pixels.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{

		guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}



	void Start ()
	{
		GuiTextureSizer (Soundbg, 157f, 55f);
		GuiTextureSizer (SoundONdummy, 73f, 46f);
		GuiTextureSizer (SoundOFFdummy, 73f, 46f);
		// GetComponentsInChildren also returns this object's own GUITexture. The loop passes each
		// current inset size as the reference size.
		allTextures = transform.GetComponentsInChildren<GUITexture> ();
		for (int i = 0; i < allTextures.Length; i++) {
			GuiTextureSizer (allTextures [i], allTextures [i].pixelInset.width, allTextures [i].pixelInset.height);
		}

	}
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			// A click on the ON texture hides it, shows the OFF texture and pauses all audio.
			if (SoundONdummy.GetScreenRect ().Contains (Input.mousePosition)) {
				SoundOFFdummy.gameObject.SetActive (true);
				SoundONdummy.gameObject.SetActive (false);
				print ("sound on");
				AudioListener.pause = true;


			}
			if (SoundOFFdummy.GetScreenRect ().Contains (Input.mousePosition)) {
				// A click on the OFF texture does the reverse and resumes audio.
				AudioListener.pause = false;
				SoundOFFdummy.gameObject.SetActive (false);
				SoundONdummy.gameObject.SetActive (true);
				print ("sound off");
			}
		}
	}
}
