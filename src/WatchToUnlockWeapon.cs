/*
 * Unlocks a weapon after a set number of rewarded Unity Ads views. A click on this object's
 * collider shows the rewardedVideo placement if it is ready, or a toast if it is not. Only a
 * Finished result runs CheckCount, which decrements the remaining count and refreshes the label.
 * When the count reaches zero, CheckCount saves the unlock flag and asks GunSelectionCs to recheck
 * its gun index.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchToUnlockWeapon : MonoBehaviour {
	/// <summary>
	/// Holds the views still needed. It starts at the Inspector value and is kept only in memory,
	/// so it resets when the scene reloads.
	/// </summary>
	public int TotalViews;
	public int GunNum;
	public TextMesh WatchText;
	// Use this for initialization
	void Start () {
		WatchText.text = "Watch " + TotalViews + " videos\nto unlock";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CheckCount(){
			TotalViews--;
			WatchText.text = "Watch " + TotalViews + " videos\nto unlock";
		if(TotalViews <= 0){
				// For example, a GunNum of 3 writes the key "gununlocked3".
				PlayerPrefs.SetString("gununlocked"+GunNum,"true");
				GunSelectionCs._instance.CheckGunIndx();
				if(gameConfigs.mee)
				gameConfigs.mee.jarToast("Succefully Unlocked Weapon");
		}
		else{
			gameConfigs.mee.jarToast("Watch "+TotalViews+" more videosto unlock");
		}
	}
	
	void OnMouseDown()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			
			var options = new ShowOptions { resultCallback = result => {
				Debug.Log("UnityAdsss="+result.ToString());
				// Compares the result's name, so Skipped and Failed results do not count.
				if(result.ToString() == "Finished"){
					CheckCount();
				}
			}};
			Advertisement.Show("rewardedVideo", options);
		}
		else{
			if(gameConfigs.mee)
			gameConfigs.mee.jarToast("Video is getting ready, please wait");
		}
	}
}
