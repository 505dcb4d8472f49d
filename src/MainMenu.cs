/*
 * Drives the main menu. On start it seeds default gun preferences, runs the configured menu-page
 * actions and resizes the GUITextures from a 1280×800 layout to the current screen. Each frame,
 * Escape toggles the quit page or steps back from help and settings, and left clicks are tested
 * against button rects to load scenes, open pages, show achievements or leaderboards, start a
 * purchase or open a store search. Pages switch by shifting hud, OPtions and HELP one unit along
 * y, the quit page by scaling it to zero or one, and Update reads those values to tell which page
 * is showing.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GUITexture achievements ;
	public GUITexture leaderboard ;
	public GUITexture store ;
	public GameObject quitpage ;
	public GUITexture tittle ;
	public GUITexture removeads;
	public GUITexture BG;
	public GUITexture Back;
	public GUITexture play;
	public GUITexture MoreGames;
	public GUITexture Settingsbtn;
	public GUITexture Settingsbg;
	public GUITexture Loading ;
	public GUITexture MoreGames1;
	public GUITexture helpbtn;
	public GUITexture helpbg;
	public GUITexture helpcloseback;
	public GameObject OPtions;
	public GameObject hud;	
	public GameObject HELP;
	
	public GUITexture[] allTextures ;
	private float buildTexPageWidth =  1280f;
	private float buildTexPageHeight = 800f;	
	/// <summary>
	/// Scales the design size by screen size over 1280×800 and anchors the result at the origin;
	/// for example, a 120×76 button on a 1920×1080 screen becomes 180×102.6 pixels.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
		
		guitextureName.pixelInset = new Rect(0,  0,  Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		
	}
	
	/// <summary>
	/// The quit page is hidden by zero scale rather than deactivation, and the Escape and click
	/// checks read localScale.x == 0 to mean closed.
	/// </summary>
	void Awake()
	{
		quitpage.transform.localScale = new Vector3 (0, 0, 0);
	}
	
	// Use this for initialization
	void Start () {
		
		
		// Only missing keys are written, so saved choices persist: gun 1 starts selected and
		// unlocked, and guns 2 to 10 start locked.
		if(!PlayerPrefs.HasKey("SelectedGunNumber"))
		{
			PlayerPrefs.SetInt("SelectedGunNumber", 1);
		}
		
		if(!PlayerPrefs.HasKey("Gun1UnLocked"))
		{
			PlayerPrefs.SetInt("Gun1UnLocked", 1);
		}
		if(!PlayerPrefs.HasKey("Gun2UnLocked"))
		{
			PlayerPrefs.SetInt("Gun2UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun3UnLocked"))
		{
			PlayerPrefs.SetInt("Gun3UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun4UnLocked"))
		{
			PlayerPrefs.SetInt("Gun4UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun5UnLocked"))
		{
			PlayerPrefs.SetInt("Gun5UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun6UnLocked"))
		{
			PlayerPrefs.SetInt("Gun6UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun7UnLocked"))
		{
			PlayerPrefs.SetInt("Gun7UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun8UnLocked"))
		{
			PlayerPrefs.SetInt("Gun8UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun9UnLocked"))
		{
			PlayerPrefs.SetInt("Gun9UnLocked", 0);
		}
		if(!PlayerPrefs.HasKey("Gun10UnLocked"))
		{
			PlayerPrefs.SetInt("Gun10UnLocked", 0);
		}
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		}
		GuiTextureSizer(achievements , 120f , 76f);
		GuiTextureSizer(store , 120f , 76f);

		GuiTextureSizer(leaderboard , 120f , 76f);
		GuiTextureSizer(Loading , 1280f , 800f);
		GuiTextureSizer(BG , 1280f , 800f);
		GuiTextureSizer(tittle , 700f , 412f );
		GuiTextureSizer(Back , 120f , 76f);
		GuiTextureSizer(play , 128f , 128f);
		GuiTextureSizer(Settingsbtn , 276f , 112f );
		GuiTextureSizer(Settingsbg , 918f , 637);
		GuiTextureSizer(MoreGames , 276f , 112f );
		GuiTextureSizer(MoreGames1 , 276f , 112f );
		GuiTextureSizer(helpbtn , 276f , 112 );
		GuiTextureSizer(helpbg , 696f , 672f );
		GuiTextureSizer(helpcloseback , 92f , 88f );
		GuiTextureSizer(removeads , 160f , 144f );
		
		// Each child's current inset width and height is treated as a size in the 1280×800 layout
		// and rescaled to the screen.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		
		for (int i = 0; i < allTextures.Length; i++) {
			
			GuiTextureSizer(allTextures[i],  allTextures[i].pixelInset.width, allTextures[i].pixelInset.height );
			
		}
		
		
		//for no ads to work
		
		if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true") {
			
			// The remove-ads button is hidden once the stored NoAdsDone value reads "true", and
			// the click handler below also requires it to be active.
			removeads.gameObject.SetActive(false);
			
		}
	}
	
	void ShowQuitPage()
	{	
		quitpage.transform.localScale = new Vector3 (1, 1, 1);
	}
	
	
	void HideQuitPage()
	{
		quitpage.transform.localScale = new Vector3 (0, 0, 0);
	}
	
	void ShowMenu()
	{
		Application.LoadLevel("MainMenu");
	}
	
	void MoveHelpBack()
	{
		
		HELP.transform.Translate (0, 1, 0);
	}
	// Update is called once per frame
	void Update () {		
		
		// The quit page's show and hide checks cannot both pass on one press. ShowQuitPage changes
		// the scale only 0.5 s later, so the hide check in the same frame still sees zero.
		if (Input.GetKeyDown(KeyCode.Escape))
			if(hud.transform.position.y == 0 && quitpage.transform.localScale.x == 0)
		{		
			Invoke("ShowQuitPage", 0.5f);		

		}		
		
		if (Input.GetKeyDown(KeyCode.Escape))
			if(hud.transform.position.y == 0 && quitpage.transform.localScale.x != 0)
		{
			
			Invoke("HideQuitPage", 0.5f);

		}	
		
		// With OPtions at y 0, Escape moves HELP back up when it sits at y 0, and otherwise
		// restores the menu page.
		if (Input.GetKeyDown(KeyCode.Escape))
			if(OPtions.transform.position.y == 0)
			if(HELP.transform.position.y != 0)
		{
			
			Invoke ("MenuPage" , 0.5f);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
			if(OPtions.transform.position.y == 0)
			if(HELP.transform.position.y == 0)
		{
			
			Invoke ("MoveHelpBack" , 0.5f);

			
		}
		
		if (Input.GetMouseButtonDown(0)) {
			
			
			// Clicks are handled only while the quit page is hidden.
			if (quitpage.transform.localScale.x == 0) {
				
				
				// Every button is tested on its own against the pointer. Most of them give a
				// punch-scale and a click sound before acting.
				if (store.GetScreenRect().Contains(Input.mousePosition)) {
					
					Application.LoadLevel("Store");
					

				}
				
				if (achievements.GetScreenRect().Contains(Input.mousePosition)) {
					print ("ach");
					iTween.PunchScale(achievements.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					SoundController.Static.PlayClickSound ();

					GSConfig.ShowAchievements();
					

				}
				
				if (leaderboard.GetScreenRect().Contains(Input.mousePosition)) {
					print ("Ldb");	
					iTween.PunchScale(leaderboard.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					SoundController.Static.PlayClickSound ();

					GSConfig.ShowLeaderBoard();
					

				}
				
				if (play.GetScreenRect().Contains(Input.mousePosition)) {
					
					iTween.PunchScale(play.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					
					SoundController.Static.PlayClickSound ();
					
					// The loading image appears only while the options object is inactive. The
					// GunSelection load still follows 0.5 s later through gototheme.
					if(OPtions.activeInHierarchy == false)
						Loading.GetComponent<GUITexture>().enabled = true ;
					Invoke("gototheme" , 0.5f);
				}
				if (removeads.GetScreenRect().Contains(Input.mousePosition) && removeads.gameObject.active == true) {
					
					
					// Starts an in-app purchase of the first SKU in InAppPurchaseManager.allSkus.
					GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
					
					
				}
				if (Settingsbtn.GetScreenRect().Contains(Input.mousePosition)) {
					
					
					SoundController.Static.PlayClickSound ();
					
					print ("options");
					
					iTween.PunchScale(Settingsbtn.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					
					Invoke("SettingsPage" , 0.5f);
				}
				
				if (Back.GetScreenRect().Contains(Input.mousePosition)) {
					
					SoundController.Static.PlayClickSound ();
					iTween.PunchScale(Back.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					
					Invoke ("MenuPage" , 0.5f);
					
				}
				
				if (helpbtn.GetScreenRect().Contains(Input.mousePosition)) {
					
					
					iTween.PunchScale(helpbtn.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					
					
					
					Invoke ("helpPage" , 0.4f);
					SoundController.Static.PlayClickSound ();
					
				}
				
				if (helpcloseback.GetScreenRect().Contains(Input.mousePosition)) {
					
					iTween.PunchScale(helpcloseback.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					SoundController.Static.PlayClickSound ();
					
					
					// Moves help away at once, whereas the Escape path waits 0.5 s through
					// MoveHelpBack.
					HELP.transform.Translate (0, 1, 0);
					
				}
				
				if (MoreGames.GetScreenRect().Contains(Input.mousePosition)) {
					iTween.PunchScale(MoreGames.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					SoundController.Static.PlayClickSound ();
					
					// Opens the store app's publisher search through a market: URI.
					Application.OpenURL ("market://search?q=pub:Sample Studio");
					print ("moregames");
					
				}
				if (MoreGames1.GetScreenRect().Contains(Input.mousePosition)) {
					
					
					iTween.PunchScale(MoreGames1.gameObject , iTween.Hash(	
						"x" , -0.01f , 
						"y" , -0.01f ));
					
					SoundController.Static.PlayClickSound ();
					
					
					print ("moregames1");
					
					Application.OpenURL ("market://search?q=pub:Sample Studio");
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Shifts hud and OPtions down one unit together. MenuPage applies the opposite move, so the
	/// two calls must stay paired to return to the original positions.
	/// </summary>
	void SettingsPage()
	{
		hud.transform.Translate (0, -1, 0);
		OPtions.transform.Translate (0, -1, 0);
		
	}
	
	void gototheme()
	{
		Application.LoadLevel("GunSelection");
		
	}
	
	void MenuPage()
	{
		hud.transform.Translate (0, 1, 0);
		OPtions.transform.Translate (0, 1, 0);
	}
	
	void helpPage()
	{
		// Help opens by moving down one unit; helpcloseback and MoveHelpBack move it back up by
		// the same amount.
		HELP.transform.Translate (0, -1, 0);
		
	}
	
	
}
