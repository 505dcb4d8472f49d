/*
 * Runs a minutes:seconds countdown that survives scene loads and ticks once a second through a
 * coroutine that restarts itself. At zero the countdown resets to 10:00 and sets the static
 * FreeGiftWon flag, which GiftPage reads and clears. If the LevelComplete scene is showing then,
 * or is loaded later while the flag is set, the gift popup opens half a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FreeGiftTimer : MonoBehaviour {
	
	public Text TimerGui ;
	
	public float Minutes ;
	public float Seconds ;
	
	public static bool FreeGiftWon ;
	
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad (transform.gameObject);
		StartCoroutine (Wait ());
		
		
	}
	
	void OnLevelWasLoaded(){
		
		if(Application.loadedLevelName == "LevelComplete"){
			
			
			ShowFreeGift();
		}
		
	}
	
	public void MinusMinute(){
		Minutes -= 1;
	}
	public void MinusSeconds(){
		
		Seconds -= 1;
		
		if(Seconds < 10 ){
			TimerGui.text = Minutes + ":"+ "0" + Seconds;
		}
		if(Seconds > 9){
			
			TimerGui.text = Minutes + ":"+ Seconds;
		}
	}
	
	public IEnumerator Wait(){
		yield return new WaitForSeconds(1);
		CountDown();
		
		StartCoroutine (Wait ());
		
	}
	
	public void StopTimer(){
		
		Seconds = 0;
		Minutes = 0;
		
	}
	
	
	public void CountDown()
	{
		// This borrows at a minute boundary: 2:00 becomes 1:60, and MinusSeconds then shows 1:59.
		if (Seconds <= 0) {
			MinusMinute();
			Seconds = 60;
			
		}
		
		if (Minutes >= 0) {
			MinusSeconds ();		
		}
		
		if (Minutes <= 0 && Seconds <= 0) {
			Debug.Log("Time Up");
			Minutes = 10;
			Seconds = 0;
			FreeGiftWon = true;
			
			if(Application.loadedLevelName == "LevelComplete"){
				
				
				ShowFreeGift();
			}
		}
		

		
	}	
	
	void ShowPopUp(){
		
			LevelCompleteCs._instance.freeGiftPopup.SetActive(true);
		}
	
	void ShowFreeGift(){
		
		
	
		if(FreeGiftWon){
			
			print("you won free gift");
			
			
				Invoke("ShowPopUp" ,0.5f);
		
		}
		
	}
}
