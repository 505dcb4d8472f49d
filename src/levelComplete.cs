/*
 * Runs the level-complete screen. Awake adds a bonus, tiered by the saved UnlockTheme1 value, to
 * the saved TotalScore. Start then shows the totals, scales the GUITextures to the screen, submits
 * the score to the leaderboard, and schedules an ad and an achievement check. A static counter
 * that levelfail also resets decides when a store offer appears, and while the offer is visible
 * the menu buttons are ignored. Buttons are hit-tested by hand in Update and load their scene
 * after a half-second Invoke.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;
using UnityEngine.UI;

public class levelComplete : MonoBehaviour {

	/// <summary>
	/// Reference resolution for the layout; every size passed to GuiTextureSizer is given in these
	/// units.
	/// </summary>
	private float buildTexPageWidth = 1280f;
	private	float buildTexPageHeight = 800f;
	
	public GUITexture nextbtn;
	public GUITexture MoreGames;
	public GUITexture HOMEbtn;
	public GUITexture Bg;
	public GameObject HUD;
	
	public int levelno;
	
	public GUIText scoretext;
	public GUIText Totalscoretext;
	public GUITexture[] allTextures;
	
	public int totalscore;
	
	/// <summary>
	/// Static, so it survives scene loads; levelfail sets it to 0, so only consecutive completions
	/// count toward the offer.
	/// </summary>
	public static int LevelCompleteCount;
	public GameObject StoreOffer;
	public GameObject OfferImage;
	public Text[] BuyPrices;
	
	/// <summary>
	/// Maps a size given in 1280x800 units to the current screen and resets the inset origin to
	/// 0,0; for example, 276x112 on a 1920x1200 screen becomes 414x168.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect (0,0,
		                                      Screen.width * (textureWidth/buildTexPageWidth),
		                                      Screen.height * (textureHeight/buildTexPageHeight));
	}
	
	void Awake()
	{
	Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		
		Debug.Log(PlayerPrefs.GetInt("UnlockTheme1"));
		Debug.Log(PlayerPrefs.GetInt("ClickedLevel"));

	// Awake runs before Start, so the total saved here is the one Start displays and submits.
	totalscore = PlayerPrefs.GetInt("TotalScore");
			
		{
			// Tiers are: up to 10 (including a missing key, read as 0) gives 3000, 11–20 gives
			// 8000, 21–30 gives 10000, and 31–45 gives 15000; above 45 no bonus is added and
			// scoretext keeps its editor text.
			if(PlayerPrefs.GetInt("UnlockTheme1") <= 10)
			{
				totalscore += 3000;
				scoretext.GetComponent<GUIText>().text = "3000";
				PlayerPrefs.SetInt("TotalScore", totalscore);	
			}
		
			if(PlayerPrefs.GetInt("UnlockTheme1") > 10 && PlayerPrefs.GetInt("UnlockTheme1") <= 20)
			{
				totalscore += 8000;
				scoretext.GetComponent<GUIText>().text = "8000";
				PlayerPrefs.SetInt("TotalScore", totalscore);	
			}		
			if(PlayerPrefs.GetInt("UnlockTheme1") > 20 && PlayerPrefs.GetInt("UnlockTheme1") <= 30)
			{
				totalscore += 10000;
				scoretext.GetComponent<GUIText>().text = "10000";
				PlayerPrefs.SetInt("TotalScore", totalscore);		
			}	
			if(PlayerPrefs.GetInt("UnlockTheme1") > 30 && PlayerPrefs.GetInt("UnlockTheme1") <= 45)
			{
				totalscore += 15000;
				scoretext.GetComponent<GUIText>().text = "15000";
				PlayerPrefs.SetInt("TotalScore", totalscore);		
			}				
				
	
	}
		
}

    void ShowAd()
    {
      if (gameConfigs.mee)
           gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
    }
	void Start()
	{


		// Completions count toward the offer only once UnlockTheme1 exceeds 10.
		if(PlayerPrefs.GetInt("UnlockTheme1") > 10)
		{
			LevelCompleteCount++;	
		}
		
		levelfail.LevelFailCount = 0;
		Invoke("ShowAd",2.0f);
		GuiTextureSizer(nextbtn, 276, 112);
		GuiTextureSizer(MoreGames, 276, 112);
		GuiTextureSizer(HOMEbtn, 120, 76);
		GuiTextureSizer(Bg, 736, 732);
		
		
		// The font size is 3% of screen width, truncated, so a 1280 px wide screen gives 38.
		scoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width *0.03);
		Totalscoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width *0.03);	
		
		Totalscoretext.GetComponent<GUIText>().text = PlayerPrefs.GetInt("TotalScore").ToString();
		
		// Each child's current inset width and height is read back as a size in 1280x800 units and
		// rescaled.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		for (int i=0; i<allTextures.Length; i++) {
			GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}	
	
	
		print ("TotalScore");
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, PlayerPrefs.GetInt("TotalScore"),string.Empty);//submitting score to leaderboard
	
		Invoke ("CheckAch", 1f);
		
		StoreOffer.gameObject.SetActive(false);
		
		// On the third counted completion the offer is shown, its price labels are filled, and the
		// counter restarts.
		if(LevelCompleteCount == 3)
		{
			StoreOffer.gameObject.SetActive(true);
			CheckStorePrices();
			LevelCompleteCount = 0;
		}
		
		if(StoreOffer.gameObject.activeInHierarchy)
		{
			// The image pops in after 0.2 s, scaling down from 3x over 0.5 s; the Animator is
			// enabled at 1 s, after that tween has ended.
			StartCoroutine("PlayAnim1");
			Invoke("PlayAnim2", 1f);
			
		}
			
		
	}
	
	IEnumerator PlayAnim1()
	{
		yield return new WaitForSeconds(0.2f);
		OfferImage.gameObject.SetActive(true);
		iTween.ScaleFrom (OfferImage.gameObject, iTween.Hash ("x",3.0f,  "y",3.0f,"time", .5f));
		
	}
	
	
	void PlayAnim2()
	{
		OfferImage.gameObject.GetComponent<Animator>().enabled = true;
	}
	
	/// <summary>
	/// Takes a button id string; Buy2 to Buy6 buy the SKUs at indices 7 to 11 of
	/// InAppPurchaseManager.allSkus, which are the same SKUs CheckStorePrices shows on the labels.
	/// </summary>
	public void StoreOfferFunction(string ClickedButton)
	{
		if(ClickedButton == "StoreClose")
		{
			Debug.Log("CloseTheStore");
			
			StoreOffer.gameObject.SetActive(false);
			LevelCompleteCount = 0;
		}
		
		
		if(ClickedButton == "Buy2")
		{
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
			Debug.Log("Buy2");
		}
		
		if(ClickedButton == "Buy3")
		{
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[8]);
			Debug.Log("Buy3");
		}		
		
		if(ClickedButton == "Buy4")
		{
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[9]);
			Debug.Log("Buy4");
		}		
		
		if(ClickedButton == "Buy5")
		{
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[10]);
			Debug.Log("Buy5");
		}		
		
		if(ClickedButton == "Buy6")
		{
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[11]);
			Debug.Log("Buy6");
		}
		
	}
	
	
	void CheckAch()
	{
		GSConfig.CheckAchievments();
	}
	
	void Update () 
		
	{
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape first closes an open offer; only when no offer is open does it leave for the
			// next scene.
			if(StoreOffer.gameObject.activeInHierarchy)
			{
			StoreOffer.gameObject.SetActive(false);
			LevelCompleteCount = 0;
			}
			
			else
			{
			
			Invoke ("NextPage", 0.5f);
			}
			
		}
		
		
	
	   // Menu taps are checked only while the HUD object is active, and each button is blocked
	   // while the offer is showing.
	   if(HUD.activeInHierarchy)
        {
	
		if(Input.GetMouseButtonDown(0))
	       {
			// GetScreenRect and Input.mousePosition both use bottom-left screen pixels, so they
			// can be compared directly.
			if (nextbtn.GetScreenRect().Contains(Input.mousePosition)&& !StoreOffer.gameObject.activeInHierarchy) 
			{
		 	
				SoundController.Static.PlayClickSound();
		    		print(SelectLevel.levelnum);
				Invoke("NextPage", 0.5f);
				Debug.Log("NExt");
			}
	
	      		if (HOMEbtn.GetScreenRect().Contains(Input.mousePosition)&& !StoreOffer.gameObject.activeInHierarchy) 
			{
				SoundController.Static.PlayClickSound();
				Invoke("HomePage",0.5f);
				Debug.Log("Home");
		}
		
			if (MoreGames.GetScreenRect().Contains(Input.mousePosition)&& !StoreOffer.gameObject.activeInHierarchy) 
			{
				SoundController.Static.PlayClickSound();
				Application.OpenURL("market://search?q=pub:daldaLor Entertainment");
				Debug.Log("moregames");
		}
	}
    }
}
	
	void HomePage(){
		Application.LoadLevel("MainMenu");
	}
	
	
	void NextPage(){		
		Application.LoadLevel("GunSelection");
	}
	public void FaceBookShare()
	{
		FBMainMenu.Instance.ShareNew();
	}
	void CheckStorePrices()
	{
		for(int i =0; i<BuyPrices.Length; i++)
		{
			// Label i shows the string stored under SKU i+7, or BUY when nothing is saved.
			BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i+7], "BUY");
		}
		
	}
}
