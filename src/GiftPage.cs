/*
 * On start, shows a dark backdrop and slides the gift popup into view. A click on the claim button
 * while a gift is pending adds a random coin reward to the stored total. It then shows the new
 * total on the level-complete screen, clears the pending flag and slides the popup out.
 */
using UnityEngine;

public class GiftPage : MonoBehaviour {


    public static bool GiftPageIsShowing;

    public TextMesh giftText;

    int randomCoins;
	void Start () {
        OpenPopUp();
	}
    
    public void GiveRandomGift()
    {
        // Int Range(50, 100) yields 50 to 99, so the reward is 250 to 495 coins in steps of 5.
        randomCoins = Random.Range(50, 100);
        PlayerPrefs.SetInt("totalmoney" , PlayerPrefs.GetInt("totalmoney") + (5*randomCoins));
        giftText.text = "Congratulations! \n You Earned \n" + (5 * randomCoins) + " Free Coins \n (keep playing to earn free coins \n every 10 minutes)";
    }

    public void ClaimReward()
    {
        // One claim per gift won: a second click while the popup slides out gives nothing.
        if (!FreeGiftTimer.FreeGiftWon) return;
        GiveRandomGift();

				ClosePopUp();
        LevelCompleteCs._instance.moneyTxt.text = PlayerPrefs.GetInt("totalmoney").ToString();
        FreeGiftTimer.FreeGiftWon = false;

    }

    public void OpenPopUp()
    {
		

				
				LevelCompleteCs._instance.blackBg.SetActive(true);
        
        iTween.MoveTo(gameObject, iTween.Hash(
            "y", 0,
            "time", 0.8f,
            "delay", 0,
            "easetype", iTween.EaseType.easeOutExpo,
            "islocal", true
            ));
    }

    public void ClosePopUp()
    {

				LevelCompleteCs._instance.blackBg.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash(
            "y", 1.5f,
            "time", 0.5f,
            "delay", 0,
            "easetype", iTween.EaseType.easeOutExpo,
            "islocal", true
            ));
    }

	// Update is called once per frame
	void Update () {
		
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition) ;
		RaycastHit hit ;
		
		// A click counts only when the ray from the pointer hits a collider within 100 units whose
		// name is claimBtn.
		if (Physics.Raycast(ray , out hit , 100)) {
			
			
			
			if(Input.GetMouseButtonDown(0)){
				
				
				if(hit.collider.name == "claimBtn"){
					
					
					ClaimReward();
					
					
				}
				
			}
			
			
		}
		
		
		
	}
}
