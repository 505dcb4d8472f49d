/*
 * Loads LevelToLoad in the background, falling back to Level1 when it is unset, and holds back
 * activation. Meanwhile a counter that does not track load progress rises by one every 0.05 s and
 * drives the fill image and the percent text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	
	public static string LevelToLoad;
	
	public AsyncOperation AsynObj; 
	
	public int RandomNumForLoad ;
	
	public int TempInt ;
	public Image LoadingImage ;
	
	public Text Percenttext ;
	
	public bool TempBool;
	// Use this for initialization
	void Start () {
		TempBool =  true;
		RandomNumForLoad = 0;
		TempInt = 0;
		if (LevelToLoad == null) {
			LevelToLoad = "Level1";		
		}
		AsynObj = Application.LoadLevelAsync(LevelToLoad);
		AsynObj.allowSceneActivation = false;
		InvokeRepeating("FillImage", 0f, 0.05f);	
	}
	
	void FillImage(){
		RandomNumForLoad += 1 ;		
	}
	
	void LoadLevel(){		
		AsynObj.allowSceneActivation = true;
	}	
	// Update is called once per frame
	void Update () {		
		Percenttext.text = RandomNumForLoad.ToString() + "%" ;		
		// The counter maps to the fill directly, so 50 gives a fillAmount of 0.5.
		LoadingImage.gameObject.GetComponent<Image>().fillAmount = RandomNumForLoad * 0.01f ;	
		if (RandomNumForLoad == 100 && TempBool) {
			LoadLevel();
			TempBool = false;
		}
		// At 98 the counter stops and snaps to 100. The check above then activates the scene on
		// the next frame, only once because of TempBool.
		if (RandomNumForLoad >= 98) {
			CancelInvoke("FillImage");
			RandomNumForLoad = 100;
		}		
	}
}
