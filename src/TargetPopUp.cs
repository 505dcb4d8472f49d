/*
 * Drives the level-start target popup and the rewarded-video continue popup. Start hides the video
 * popup and, 0.01 s later, hides the HUD and fills the target, bullet and time texts from
 * GameManager. ClosePopUp restores the time scale and the HUD. The video popup shows a Unity Ads
 * rewarded video; a finished view continues the level through GameManager, and closing the popup
 * loads the "LevelFailedd" scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class TargetPopUp : MonoBehaviour
{
	public Text targetTxt,bulletTxt,timeTxt;
	public GameObject HUD;
	public GameObject targetsPop,VideoPopUp;

    public Text VideoPopTitle;
    
	void Start ()
	{
        VideoPopUp.SetActive(false);
        // Because of the delay, the texts are read on a later frame, after this frame's Start
        // calls.
        Invoke ("AssignValues",0.01f);
	}
	void AssignValues(){
		HUD.SetActive(false);
		targetTxt.text = GameManager.instance.Tgcount.ToString();
		bulletTxt.text = GameManager.instance.btscount.ToString();
		// The value shown is time divided by 60; for example, 120 shows 2.
		timeTxt.text = (GameManager.instance.time / 60).ToString();
	}
	public void ClosePopUp(){
        print("close");
		Time.timeScale = 1;
        HUD.SetActive(true);
		targetsPop.SetActive(false);
	}
    public void ShowVideoPopUp()
    {
        VideoPopUp.SetActive(true);
        GameManager.instance.HUD.SetActive(false);
    }
    public void SHowVideoAd()
    {
        
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", new UnityEngine.Advertisements.ShowOptions() { resultCallback = result => {
                Debug.Log("UnityAdsss=" + result.ToString());
                // The reward is given only when the result's text is "Finished"; other results
                // leave the popup open.
                if (result.ToString() == "Finished")
                {
                    AssignReward();
                }
            } });
        }
        else
        {
            // With no ad ready, a toast is shown and the popup stays open.
            gameConfigs.mee.jarToast("Video is getting ready, please wait");
        }
    }

    public void AssignReward()
    {

        GameManager.instance.HUD.SetActive(true);
        GameManager.instance.ContinueOnVideoReward();
        VideoPopUp.SetActive(false);
    }

    public void ClosePop()
    {
        VideoPopUp.SetActive(false);
        Time.timeScale = 1;
        // This loads the scene by name with time set back to normal speed.
        Application.LoadLevel("LevelFailedd");
    }
    

}
