/*
 * A level-select screen that polls left mouse clicks each frame against the screen rectangles of
 * GUITexture buttons. Progress comes from the PlayerPrefs key "UnlockTheme1", which holds the
 * highest playable level number; buttons for higher levels get the lock texture. Level buttons sit
 * on five pages (set1 to set5), and a page is shown by moving it to x 0 while the others are moved
 * to x 10, off the viewport. Start sizes the textures, picks the page through CheckLocks and may
 * open the rate prompt, and Update then calls Check every frame. Clicking a level records it and
 * shows its preview, and the Continue button reaches LoadNextLevel through StoreOfferFunction.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {

	void Check(){
		if (Input.GetMouseButtonDown(0)) {
			// The purchase, skip and back buttons react only while neither the store offer nor the
			// rate prompt is showing, so clicks on a popup do not fall through to the screen
			// behind it.
			if (unlockall.GetScreenRect ().Contains (Input.mousePosition) && unlockall.gameObject.active&& !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
				// Starts a GoogleIAB purchase of the product at index 1 of
				// InAppPurchaseManager.allSkus.
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[1]);
			}
			if (SkipLevel.GetScreenRect ().Contains (Input.mousePosition) && SkipLevel.gameObject.active&& !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[6]);
			
				Debug.Log ("SkipTheLevel");
			}
			if (Back.GetScreenRect ().Contains (Input.mousePosition) && !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
				iTween.PunchScale(Back .gameObject, iTween.Hash("x",-0.01,"y",-0.01));

				// The half-second delay lets the punch-scale effect play before back() changes the
				// scene.
				Invoke("back",0.5f);	

			}

			for (int i = 0; i < T1Levels.Length; i++) {
				
				if (T1Levels [i].GetScreenRect ().Contains (Input.mousePosition)&& !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
										SoundController.Static.PlayClickSound ();

					// levelnum is 1-based: index 0 is level 1.
					levelnum = i + 1;
					// With UnlockTheme1 = 3, levels 1 to 3 are playable; clicking index 3 (level
					// 4) shows the lock image and hides Continue.
					if (i + 1 > PlayerPrefs.GetInt("UnlockTheme1")){
						Debug.Log("More");
						LockImageForLevel.enabled= true;
						ContinueBtn.gameObject.SetActive(false);

					}else{
						Debug.Log("CanPlay");
						LockImageForLevel.enabled= false;
						ContinueBtn.gameObject.SetActive(true);
							
					}
					print (levelnum);
					PlayerPrefs.SetInt("ClickedLevel",levelnum);
					// Every button is reset to the normal texture before the clicked one is
					// highlighted, so only one level shows as selected.
					for (int temp = 0; temp < T1Levels.Length; temp++) {

						T1Levels[temp].GetComponent<GUITexture>().texture = NormalTex;
						
					}
					T1Levels[i].GetComponent<GUITexture>().texture = SelectedLevelTex;
					//LoadImages
					for (int j = 0; j < LevelsImages.Length; j++) {
						
						LevelsImages[j].GetComponent<GUITexture>().enabled = false ;
						
					}
					// Locked buttons are re-textured after the highlight, so a clicked locked
					// level keeps the lock texture rather than the selected one.
					for (int temp = PlayerPrefs.GetInt("UnlockTheme1"); temp < T1Levels.Length; temp++) {
						
						T1Levels[temp].GetComponent<GUITexture>().texture = locktex;
					}
					// LevelsImages needs an entry for each index that can be clicked, because the
					// preview is chosen by the same index as the button.
					LevelsImages[i].GetComponent<GUITexture>().enabled = true ;
				
				}
			
			}

			// The page arrows are not gated by the popups the way the buttons above are.
			if (leftarrow.GetScreenRect ().Contains (Input.mousePosition)) {
				iTween.PunchScale(leftarrow .gameObject, iTween.Hash("x",-0.01,"y",-0.01));
														SoundController.Static.PlayClickSound ();
				// currentSet stays within 1 to 5; a click at either end still replays the layout
				// for the current page.
				if (currentSet > 1) {
					currentSet--;
				}
				Invoke("CheckLevelPosition",0.2f);
				
			}
			
			if (rightarrow.GetScreenRect ().Contains (Input.mousePosition)) {
				iTween.PunchScale(rightarrow .gameObject, iTween.Hash("x",-0.01,"y",-0.01));
													SoundController.Static.PlayClickSound ();
				if (currentSet < 5) {
					currentSet++;
				}				Invoke("CheckLevelPosition",0.2f);
			}

		}
		
		
		
	}

	/// <summary>
	/// Maps currentSet 1 to 5 onto its page layout; any other value leaves the pages where they
	/// are.
	/// </summary>
	void CheckLevelPosition()
	{
		if (currentSet == 1) {
			
			left ();
			
		}

		if (currentSet == 2) {
			
			center ();
			
		}
		
		if (currentSet == 3)
			right ();
		if (currentSet == 4)
			Completeright ();
		if (currentSet == 5)
			Completeright1 ();
		
	}

	/// <summary>
	/// Passes the scene name to the loading scene through a static; levelnum 7 gives "Level7".
	/// </summary>
	void LoadNextLevel()
	{
		Loading.LevelToLoad = "Level" + levelnum.ToString();
		LevelSelectionCs.selectedLevel = LevelSelection.level = levelnum;
		Application.LoadLevel ("LoadingScene");
	}
	
	void back()
	{
		//click sound
		SoundController.Static.PlayClickSound ();
		Application .LoadLevel ("GunSelection");
	}

	/// <summary>
	/// GUITexture positions are in viewport units, so x 0 shows a page and x 10 parks it off
	/// screen; the first page hides the left arrow.
	/// </summary>
	void left(){

		set1.transform.position = new Vector3 (0, -0.03f, 0);
		set2.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set3.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set4.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set5.transform.position = new Vector3 (10.0f, -0.03f, 0);
		leftarrow.gameObject.SetActive (false);
		rightarrow.gameObject.SetActive (true);
	
	}
	
	void center(){

		set2.transform.position = new Vector3 (0, -0.03f, 0);
		set1.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set3.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set4.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set5.transform.position = new Vector3 (10.0f, -0.03f, 0);
		leftarrow.gameObject.SetActive (true);
		rightarrow.gameObject.SetActive (true);

	}
	
	void right(){

		set4.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set3.transform.position = new Vector3 (0, -0.03f, 0);
		set1.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set2.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set5.transform.position = new Vector3 (10.0f, -0.03f, 0);
		leftarrow.gameObject.SetActive (true);
		rightarrow.gameObject.SetActive (true);

	}
	void Completeright(){

		set4.transform.position = new Vector3 (0, -0.03f, 0);
		set3.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set1.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set2.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set5.transform.position = new Vector3 (10.0f, -0.03f, 0);

		leftarrow.gameObject.SetActive (true);
		rightarrow.gameObject.SetActive (true);
		
	}
	/// <summary>
	/// The last page hides the right arrow, matching the upper limit of 5 in Check.
	/// </summary>
	void Completeright1(){

		set4.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set3.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set1.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set2.transform.position = new Vector3 (10.0f, -0.03f, 0);
		set5.transform.position = new Vector3 (0, -0.03f, 0);
		leftarrow.gameObject.SetActive (true);
		rightarrow.gameObject.SetActive (false);
	}
	public GUITexture unlockall;
	public GUITexture SkipLevel;
	public Texture locktex,SelectedLevelTex,NormalTex;
	public GUITexture BG, Back, loading,emptyboard,leftarrow,rightarrow;
	public GUITexture[] T1Levels;

	/// <summary>
	/// Static, so the chosen level outlives this scene.
	/// </summary>
	public static int levelnum;
	public static int LevelClicked = 1;
	
	
	/// <summary>
	/// Reference resolution that the sizes passed to GuiTextureSizer are measured against.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	Vector3 startPos;
	int onceonly;
	public GameObject set1,set2,set3,set4,set5;
	public GUITexture[] allTextures;

	
	/// <summary>
	/// Scales a size given in reference pixels to the current screen, with the inset's origin at
	/// the texture's position. A 156 by 104 level button on a 1920 by 1080 screen becomes 1920 ×
	/// 156 / 1280 = 234 by 1080 × 104 / 800 = 140.4.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0f, 0f,
		                                      Screen.width * (textureWidth / buildTexPageWidth),
		                                      Screen.height * (textureHeight / buildTexPageHeight));
	}
	public static SelectLevel instance;
	//Store Offer----------------------------------------------------------------------------------------------------------------------------
	
	
	public GUITexture LevelSelBg;
	public GUITexture SelectLevelImg;
	public GameObject StoreOffer;
	public GameObject RateItObj,RateBtn;
	public GameObject OfferImage;
	public GUITexture[] LevelsImages;
	public GameObject ContinueBtn;
	public Text[] BuyPrices;
	void Awake() {
		instance = this;
	}

	public GUIText[] AllLevelNumbers;
	public GUITexture LockImageForLevel;
	
	
	void Start () {
		PlusButtonsAPIExample.mee.HideButtons();



		// Makes sure the rate flag exists, so the checks below read 0 until the player rates.
		if (!PlayerPrefs.HasKey ("IsClickedRate")) {
			PlayerPrefs.SetInt("IsClickedRate",0);
		}
		Check ();
		
		GuiTextureSizer (BG, 1092f, 584f);
		GuiTextureSizer (loading, 1280, 800);
		GuiTextureSizer (Back, 120f, 76f);
		GuiTextureSizer (emptyboard, 1092f, 584f);
		GuiTextureSizer (leftarrow, 76f, 68f);
		GuiTextureSizer (rightarrow, 76f, 68f);
		GuiTextureSizer (unlockall, 180f, 92f);
		GuiTextureSizer (SkipLevel, 152f, 52f);
		GuiTextureSizer (LevelSelBg, 1280, 800);
		GuiTextureSizer (SelectLevelImg, 520f, 96f);
		GuiTextureSizer (LockImageForLevel, 616f, 344f);

		LockImageForLevel.enabled= false ;
		for(int i=0; i<T1Levels.Length; i++){
			GuiTextureSizer (T1Levels [i], 156f, 104f);
		}
		
		for(int i=0; i<LevelsImages.Length; i++){
			GuiTextureSizer (LevelsImages[i], 704f, 436f );
		}
		// Each child GUITexture's current inset is treated as a size in reference pixels and
		// scaled to the screen.
		allTextures = GetComponentsInChildren<GUITexture>();
		
		for (int i = 0; i < allTextures.Length; i++){
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}
		
		// At least level 1 must be unlocked, because later code indexes the arrays with
		// UnlockTheme1 - 1.
		if (PlayerPrefs.GetInt("UnlockTheme1") <=0) {
						PlayerPrefs.SetInt("UnlockTheme1",1);
				}
		// The default selection is the highest unlocked level, and it is stored as ClickedLevel.
		levelnum = PlayerPrefs.GetInt("UnlockTheme1");
		PlayerPrefs.SetInt ("ClickedLevel", PlayerPrefs.GetInt("UnlockTheme1"));
		CheckLocks ();
		StoreOffer.gameObject.SetActive(false);
		RateItObj.gameObject.SetActive(false);
		
		// The rate prompt appears only when progress is exactly 4 or exactly 10 and the player has
		// not rated yet.
		if (PlayerPrefs.GetInt("UnlockTheme1") == 4 && PlayerPrefs.GetInt("IsClickedRate") == 0) {
			RateItObj.gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt("UnlockTheme1") == 10 && PlayerPrefs.GetInt("IsClickedRate") == 0) {
						RateItObj.gameObject.SetActive(true);
				}
		
		if(RateItObj.gameObject.activeInHierarchy ){
			// The button appears at 0.2 s and scales in over 0.5 s, so its Animator is turned on
			// at 1.0 s, after the scale-in has finished.
			StartCoroutine("PlayAnim");
			Invoke("PlayAnim3",1.0f);
			
		}
		if (StoreOffer.gameObject.activeInHierarchy) {
			
			StartCoroutine("PlayAnim1");
			Invoke("PlayAnim2",1.0f);
			
		}
		
		// Requires UnlockTheme1 to be no larger than the number of level buttons and previews.
		T1Levels [(PlayerPrefs.GetInt("UnlockTheme1") - 1 )].GetComponent<GUITexture>().texture = SelectedLevelTex;
		LevelsImages[PlayerPrefs.GetInt("UnlockTheme1") - 1 ].GetComponent<GUITexture>().enabled = true ;
	}
	#region Offer
	
	
	/// <summary>
	/// ScaleFrom starts the button at three times its size and shrinks it back to its normal scale
	/// over 0.5 s.
	/// </summary>
	IEnumerator PlayAnim(){
		yield return new WaitForSeconds (0.2f);
		RateBtn.gameObject.SetActive(true);
		iTween.ScaleFrom(RateBtn .gameObject, iTween.Hash("x",3f,"y",3f,"time",0.5));
		
	}
	
	IEnumerator PlayAnim1(){
		yield return new WaitForSeconds (0.2f);
		OfferImage.gameObject.SetActive(true);
		iTween.ScaleFrom(OfferImage .gameObject, iTween.Hash("x",3f,"y",3f,"time",0.5));
		
	}
	
	
	void PlayAnim2(){
		OfferImage.gameObject.GetComponent<Animator>().enabled =true;
	}
	void PlayAnim3(){
		RateBtn.gameObject.GetComponent<Animator>().enabled =true;
	}
	/// <summary>
	/// Called with a button name string. Buy2 to Buy6 buy the products at allSkus indices 7 to 11,
	/// the same range whose prices CheckStorePrices shows.
	/// </summary>
	public void StoreOfferFunction(string ClickedButton){
		
		if (ClickedButton == "StoreClose") {
			
			Debug.Log ("CloseTheStore");
			StoreOffer.gameObject.SetActive(false);
			
		}
		if(ClickedButton == "Buy2")
		{
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [7]);
			Debug.Log ("Buy2");
		}
		if(ClickedButton == "Buy3")
		{
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [8]);
			Debug.Log ("Buy3");
		}
		if(ClickedButton == "Buy4")
		{
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [9]);
			Debug.Log ("Buy4");
		}
		if(ClickedButton == "Buy5")
		{
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [10]);
			Debug.Log ("Buy5");
		}
		if(ClickedButton == "Buy6")
		{
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [11]);
			Debug.Log ("Buy6");
		}
		// Setting IsClickedRate to 1 keeps Start from showing the rate prompt again.
		if (ClickedButton == "RateBtn") {
			Debug.Log("RateIt");
			Application.OpenURL("market://details?id=com.daldalor.bottleshooterexpert");
			PlayerPrefs.SetInt("IsClickedRate",1);
			RateItObj.gameObject.SetActive(false);
		}
		if (ClickedButton == "RateClose") {
			Debug.Log("RateClose");
			RateItObj.gameObject.SetActive(false);			
		}

		// Continue is hidden whenever a locked level is clicked, so this path loads only a
		// playable level.
		if (ClickedButton == "ContinueBtn") {
			Invoke("LoadNextLevel",0.5f);
			
		}
		
		
	}
	
	#endregion
	
	/// <summary>
	/// Applies the locks, then opens the page that holds the highest unlocked level, ten levels per
	/// page: 23 gives currentSet 3 and right(), and anything above 40 gives page 5. At 45 or more,
	/// the unlock-all and skip buttons are hidden.
	/// </summary>
	public void CheckLocks()
	{
		LockAll ();
		if (PlayerPrefs.GetInt ("UnlockTheme1") >= 45) {
			unlockall.gameObject.SetActive(false);
			SkipLevel.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("UnlockTheme1") <= 10)
		{currentSet=1;left ();
			
		}
		
		if (PlayerPrefs.GetInt("UnlockTheme1") > 10 && PlayerPrefs.GetInt("UnlockTheme1") <= 20)
		{
			currentSet=2;
			center ();
			
		}
		
		if (PlayerPrefs.GetInt("UnlockTheme1") > 20 && PlayerPrefs.GetInt("UnlockTheme1") <= 30)
		{
			currentSet = 3; right ();
			
		}
		
		if (PlayerPrefs.GetInt("UnlockTheme1") > 30 && PlayerPrefs.GetInt("UnlockTheme1") <= 40)
		{
			currentSet = 4;
			Completeright ();
			
		}
		if (PlayerPrefs.GetInt("UnlockTheme1") > 40)
		{
			currentSet = 5;
			Completeright1 ();
			
		}
		
	}
	
	/// <summary>
	/// Hides the number labels and sets the lock texture for every index from UnlockTheme1 upward.
	/// </summary>
	public void LockAll()
	{
		for (int i = PlayerPrefs.GetInt("UnlockTheme1"); i < AllLevelNumbers.Length; i++) {
			AllLevelNumbers[i].gameObject.SetActive(false);
		}

		for (int i = PlayerPrefs.GetInt("UnlockTheme1"); i < T1Levels.Length; i++) {
			T1Levels[i].GetComponent<GUITexture>().texture = locktex;
		}
		
		// Places the skip button just left of and above the highest unlocked level, in viewport
		// units; z 15 decides its draw order among the GUI elements.
		SkipLevel.transform.position = new Vector3(T1Levels[PlayerPrefs.GetInt("UnlockTheme1") - 1 ].transform.position.x - 0.015f,T1Levels[PlayerPrefs.GetInt("UnlockTheme1") - 1 ].transform.position.y + 0.11f,15);
		// Setting the parent keeps the world position just set, and from then on the button moves
		// with that level's page.
		SkipLevel.transform.parent = T1Levels[PlayerPrefs.GetInt("UnlockTheme1") -1 ].transform.parent ;
	}
	
	/// <summary>
	/// Escape closes the rate prompt first, then the store offer, and leaves the screen only when
	/// neither is showing.
	/// </summary>
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if(RateItObj.gameObject.activeInHierarchy)
			{
				RateItObj.gameObject.SetActive(false);
			}
			else if(StoreOffer.gameObject.activeInHierarchy)
			{
				StoreOffer.gameObject.SetActive(false);
			}else
			Invoke("back",0.5f);
		}
		Check ();

	}
	/// <summary>
	/// Index of the visible page, from 1 to 5.
	/// </summary>
	int currentSet;
	/// <summary>
	/// Fills each price label from PlayerPrefs under the SKU starting at index 7, showing "BUY"
	/// when no value is stored.
	/// </summary>
	void CheckStorePrices(){

				for (int i = 0; i < BuyPrices.Length; i++) 
						BuyPrices [i].text = PlayerPrefs.GetString (InAppPurchaseManager.allSkus [i + 7], "BUY");

	}
}
