/*
 * Runs the level-failed screen: it shows this run's score and the saved total, scales its
 * GUITextures from a 1280x800 reference, schedules an ad, and shows a store offer on every third
 * counted failure. Retry reloads the chosen level scene, Home and Escape go to menus, and all
 * buttons are ignored while the offer is open.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using UnityEngine.UI;

public class levelfail : MonoBehaviour {

	private float buildTexPageWidth = 1280f;
	private	float buildTexPageHeight = 800f;
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0,0,
		                                      Screen.width * (textureWidth/buildTexPageWidth),
		                                      Screen.height * (textureHeight/buildTexPageHeight));
	}
	
	
	public GUITexture Retry;
	public GUITexture home;
	public GUITexture bg;
	
	public GUIText scoretext;
	public GUIText Totalscoretext;
	public GUITexture[] allTextures;
	
	/// <summary>
	/// Static counter; it is reset in step with levelComplete.LevelCompleteCount, so only
	/// consecutive failures reach 3.
	/// </summary>
	public static int LevelFailCount;
	public GameObject StoreOffer;
	public GameObject OfferImage;
	public Text[] BuyPrices;
	
	void Start()
	{
		// Clearing the completion counter means any failure breaks a run of completions toward
		// that screen's offer.
		levelComplete.LevelCompleteCount = 0;
			
		if(PlayerPrefs.GetInt("UnlockTheme1") > 10)
                {
                LevelFailCount++;
                }
		
	
		// Sizes are given in 1280x800 units; GuiTextureSizer scales them by screen width and
		// height.
		GuiTextureSizer(bg,736, 732);
		GuiTextureSizer(Retry, 276, 112);
		GuiTextureSizer(home, 120, 76);
		
	
		scoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width *0.03);
		// Shows GameManager.score rather than a saved value, so it reflects the run that just
		// failed.
		scoretext.GetComponent<GUIText>().text = "" + GameManager.score.ToString();
		
		
		Totalscoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width *0.03);
		Totalscoretext.GetComponent<GUIText>().text = PlayerPrefs.GetInt("TotalScore").ToString();


	
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		for (int i=0; i<allTextures.Length; i++) {
			GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
		}	
		
		Invoke("ShowAd",2.0f);

		Debug.Log(LevelFailCount);
		
		StoreOffer.gameObject.SetActive(false);
		// The third counted failure shows the offer, fills its prices, and restarts the count.
		if(LevelFailCount == 3)
		{
			StoreOffer.gameObject.SetActive(true);
			CheckStorePrices();
			LevelFailCount = 0;
		}
		
		if(StoreOffer.gameObject.activeInHierarchy)
		{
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
	
	
	public void StoreOfferFunction(string ClickedButton)
	{
		if(ClickedButton == "StoreClose")
		{
			Debug.Log("CloseTheStore");
			
			StoreOffer.gameObject.SetActive(false);
			LevelFailCount = 0;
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
	
	void ShowAd()
	{
	if (gameConfigs.mee)
           gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 2);
	}
		


	void Update () 
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(StoreOffer.gameObject.activeInHierarchy)
			{
			StoreOffer.gameObject.SetActive(false);
			LevelFailCount = 0;
			}
			else{
				Invoke ("PreviousPage", 0.5f);
			}
		}
		
	   // Unlike the completion screen, no HUD check gates these taps.
	   if (Input.GetMouseButtonDown(0)) {
	   
			if (Retry.GetScreenRect().Contains(Input.mousePosition)&& !StoreOffer.gameObject.activeInHierarchy) {
				SoundController.Static.PlayClickSound();
				print("levelload");
				
				Invoke("fail", 0.5f);
				
		}
		

		if (home.GetScreenRect().Contains(Input.mousePosition)&& !StoreOffer.gameObject.activeInHierarchy) {
					SoundController.Static.PlayClickSound();
					// Home loads immediately, while Retry waits 0.5 s through Invoke.
					Application.LoadLevel("MainMenu");
		}
		
       }
        
        
	  
}

void fail(){
	// Reloads only when SelectLevel.LevelClicked is 1, building the scene name from levelnum (for
	// example, 4 gives Level4); otherwise the tap does nothing.
	if(SelectLevel.LevelClicked == 1)	{
		string LevelNum = "Level" + SelectLevel.levelnum.ToString();
		Application.LoadLevel(LevelNum);
	}
}
	
void PreviousPage()
{
	Application.LoadLevel("LevelSelection1");
}
	void CheckStorePrices()
	{
		for(int i =0; i<BuyPrices.Length; i++)
		{
			// Label i shows the string stored under SKU i+7, falling back to BUY.
			BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i+7], "BUY");
		}
		
	}

}
