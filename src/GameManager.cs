/*
 * Runs one shooting level. On Start it finds the HUD textures and texts in the scene, scales them
 * from a 1280x720 layout to the screen, and takes the level's bullet count from bullets using
 * LevelSelection.level. Gameplay scripts call the public counters, such as ReduceBullets,
 * DecreaseTgcount and IncreaseScore, which change static and instance fields and refresh the HUD
 * texts. Update counts time down each frame while Time.timeScale is 1, handles pause input and
 * calls Check, which schedules the level-complete scene once Tgcount reaches zero. Running out of
 * time or ammo freezes play and opens the TargetPopUp video popup, whose reward path is
 * ContinueOnVideoReward.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GUITexture transp;
    #region Timer

    #endregion
    #region GUITextures

    public GUITexture bulletboard;
    public GUITexture bottleboard;
    public GUITexture scoreboard;
    public GUITexture shootbutton;
    public GUITexture timeboard;
    public GUITexture TopImage;
    public GUITexture Touchpad;
    public GUITexture pausebtn;

    public GameObject HUD;

    #endregion

    #region GameLevel

    public int levelno;

    #endregion
    #region GUITexts
    public GUIText scoretext;
    public GUIText Totalscoretext;
    public GUIText targettext;
    public GUIText bullettext;
    public GUIText timetext;

    public GUIText objectivetargettext;
    public GUIText targetTxt;
    public GUIText titleTxt;

    public GUIText objectivebullettext;
    public GUIText bulletTxt;

    public GUIText objectivetimetext;
    public GUIText timerTxt;
    #endregion

    #region Objs

    public GameObject popupGroup;
    public GameObject LevelFail;
    public GameObject LevelComplete;
    public GameObject pausePageCanvas;
    #endregion

    #region Variables
    public static int score;
    public static int TotalScore;
    public int Tgcount;
    public int btscount;

    public int time;
    public int[] bullets;
    public int[] targets;

    public static GameManager instance;

    public static int bulletcount;
    public static int Targetcount;

    public static int CurrentLevel;

    public GUITexture[] allTextures;
    /// <summary>
    /// Reference layout for GuiTextureSizer: a size given in these design pixels is multiplied by
    /// the screen size over this size.
    /// </summary>
    private float buildTexPageWidth = 1280.0f;               //designed texture width
    private float buildTexPageHeight = 720.0f;               //designed texture height




    /// <summary>
    /// Copy of the starting time, taken at the end of Start, so ContinueOnVideoReward can give back
    /// the full time after a timeout.
    /// </summary>
    public int timeToAssign;
    #endregion

    /// <summary>
    /// Sets the inset size to the design-pixel size scaled to the screen and puts it at offset 0,0,
    /// so any earlier position is lost; for example 172x73 on a 1920x1080 screen becomes 258x109.5
    /// (172*1.5, 73*1.5).
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    void Awake()
    {
        // Sets Time.timeScale to 0 half a second after load, through wait. The Update countdown
        // and any Invoke-based checks stay still until timeScale is set back to 1, as Resume and
        // ContinueOnVideoReward do.
        Invoke("wait", 0.5f);
        if (!Advertisement.isInitialized)
        {

            // Ads are initialized only once per app run; the second argument turns test mode off.
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        }
    }

    void wait()
    {
        Time.timeScale = 0;
    }

    void Start()
    {
       
      
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);

        }

        pausePageCanvas.SetActive(false);
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.INGAME_page, 2);

        }
        // Score and TotalScore start from their saved values; nothing in this class writes them
        // back to PlayerPrefs.
        score = PlayerPrefs.GetInt("Score");
        TotalScore = PlayerPrefs.GetInt("TotalScore");
        transp = GameObject.Find("transp").GetComponent<GUITexture>();
        // The inset is 1.2 times the screen and shifted by half the screen in each direction, so
        // the overlay spreads around its anchor; it starts hidden.
        transp.pixelInset = new Rect(-Screen.width / 2,-Screen.height / 2,Screen.width *1.2f, Screen.height*1.2f);
        transp.gameObject.SetActive(false);
        #region Finding the objects in Scene

        // GameObject.Find returns null when no active object has the name, so every name below
        // must exist and be active in the scene, or Start throws here.
        pausebtn = GameObject.Find("Pausebutton").GetComponent<GUITexture>();
        Touchpad = GameObject.Find("touchpad").GetComponent<GUITexture>();
        bulletboard = GameObject.Find("bullet-board").GetComponent<GUITexture>();
        scoreboard = GameObject.Find("score-board").GetComponent<GUITexture>();
        shootbutton = GameObject.Find("shoot-button").GetComponent<GUITexture>();
        bottleboard = GameObject.Find("bottle-board").GetComponent<GUITexture>();
        timeboard = GameObject.Find("time-board").GetComponent<GUITexture>();
        TopImage = GameObject.Find("TopImage").GetComponent<GUITexture>();
        scoretext = GameObject.Find("ScoreText").GetComponent<GUIText>();
        Totalscoretext = GameObject.Find("TotalScoreText").GetComponent<GUIText>();
        targettext = GameObject.Find("TargetText").GetComponent<GUIText>();
        timetext = GameObject.Find("TimeText").GetComponent<GUIText>();
        bullettext = GameObject.Find("BulletText").GetComponent<GUIText>();
        HUD = GameObject.Find("HUD").gameObject;



        #endregion


        CurrentLevel = levelno;

        print("presentlevel" + CurrentLevel);

        // Sizes are in 1280x720 design pixels.
        GuiTextureSizer(shootbutton, 149, 157);
        GuiTextureSizer(scoreboard, 172, 73);
        GuiTextureSizer(bulletboard, 172, 73);
        GuiTextureSizer(bottleboard, 172, 91);
        GuiTextureSizer(timeboard, 172, 73);
        GuiTextureSizer(TopImage, 1280, 176);
        GuiTextureSizer(Touchpad, 700, 800);
        GuiTextureSizer(pausebtn, 77, 70);

        // Each child GUITexture treats its current inset width and height as design pixels and is
        // rescaled to the screen, with its position reset to 0,0.
        allTextures = transform.GetComponentsInChildren<GUITexture>();
        for (int a = 0; a < allTextures.Length; a++)
        {
            GuiTextureSizer(allTextures[a], allTextures[a].pixelInset.width, allTextures[a].pixelInset.height);
        }



        // Other scripts reach this manager through instance, which is set only here, after the HUD
        // lookups and scaling are done.
        instance = this;




        #region Variables Declaration

        // LevelSelection.level counts from 1, so level 1 reads bullets[0]; the array needs an
        // entry for each level that can be reached, or this line throws.
        bulletcount = bullets[LevelSelection.level - 1];
        print("total bullet to assign " + bulletcount);
        // Font size is 2.8% of the screen width, truncated; a screen 1920 pixels wide gives 53.
        scoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        scoretext.GetComponent<GUIText>().text = "" + score;

        Totalscoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        Totalscoretext.GetComponent<GUIText>().text = "" + TotalScore;

        targettext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        targettext.GetComponent<GUIText>().text = "" + Tgcount;

        bullettext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        // The HUD shows btscount, the value set on the component, while bulletcount comes from the
        // array. The two counters are kept side by side, and only btscount is displayed and tested
        // for failure.
        bullettext.GetComponent<GUIText>().text = "" + btscount;

        timetext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        timetext.GetComponent<GUIText>().text = "" + time;

        timeToAssign = time;
        print("time to assign " + time);
        #endregion

    }


    /// <summary>
    /// Called after the video reward. It unfreezes time, gives back the starting time and resets
    /// both bullet counters to this level's full bullets entry. Score and Tgcount are left as they
    /// were.
    /// </summary>
    public void ContinueOnVideoReward()
    {

        Time.timeScale = 1;
        time = timeToAssign;
        bulletcount = bullets[LevelSelection.level - 1] ;
        btscount = bullets[LevelSelection.level - 1] ;
        print("bullets assigned " + bulletcount);
        bullettext.GetComponent<GUIText>().text = "" + btscount;

    }

    /// <summary>
    /// bulletcount can go below zero, while btscount is held at 0 for display and for the fail
    /// test. The fail check waits 0.5 s of scaled time, so a hit that lowers Tgcount to zero in
    /// that time stops the out-of-ammo popup.
    /// </summary>
    public void ReduceBullets()
    {
        print("reduced");
        bulletcount--;
        btscount--;
        if (btscount<=0)
        {
            btscount = 0;
        }
        bullettext.GetComponent<GUIText>().text = "" + btscount;
        Invoke("CheckforFail", 0.5f);


    }

    public void IncreaseBullets()
    {
        // Adds 2 to both counters, so they move together; only btscount is shown.
        btscount = btscount + 2;
        bulletcount = bulletcount + 2;
        bullettext.GetComponent<GUIText>().text = "" + btscount;
    }
    public void RefillBullets()
    {
        // Only bulletcount is reset, to 6; btscount and the HUD text keep their values.
        bulletcount = 6;
    }

    public void decreasetargetcount()
    {
        // Changes the static Targetcount; completion in Check depends on Tgcount instead. The text
        // refreshed here is the bullet text.
        Targetcount--;
        bullettext.GetComponent<GUIText>().text = "" + btscount;
    }


    public void IncreaseScore()
    {
        // A regular hit is worth 10 points; the bonus version below is worth 30.
        score = score + 10;
        scoretext.GetComponent<GUIText>().text = "" + score;

    }
    public void IncreaseScorebybonus()
    {
        score = score + 30;
        scoretext.GetComponent<GUIText>().text = "" + score;

    }

    public void DecreaseScore()
    {
        score--;
        scoretext.GetComponent<GUIText>().text = "" + score;
    }

    public void DecreaseTgcount()
    {

        // Tgcount drives completion: Check ends the level once it is 0 or lower.
        Tgcount--;
        targettext.GetComponent<GUIText>().text = "" + Tgcount;



    }

    public void increaseTime()
    {
        // time counts frames and the HUD shows time/60, so 500 frames shows as about 8 more; for
        // example 600 (shown 10) becomes 1100 (shown 18).
        time = time + 500;
        timetext.GetComponent<GUIText>().text = "" + (time / 60);
    }
    void MakeTimeZero()
    {
        Time.timeScale = 0;
    }

    void GamePause()
    {
        // Hiding the HUD stops the Escape branch in Update from pausing again; Resume shows it
        // once more.
        HUD.gameObject.SetActive(false);
        SoundController.Static.PlayClickSound();
        pausePageCanvas.SetActive(true);
        Time.timeScale = 0;
    }


    void Update()
    {
        #region Pause Button

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape pauses only while play is running and the HUD is visible, so it does nothing
            // on the pause page or under a frozen popup.
            if (Time.timeScale == 1)
            {
                if (HUD.gameObject.activeInHierarchy)
                {

                    GamePause();
                }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // GetScreenRect and Input.mousePosition both measure from the bottom-left of the
            // screen, so they can be compared directly.
            if (pausebtn.GetScreenRect().Contains(Input.mousePosition))
            {
                if (pausebtn.isActiveAndEnabled)
                {
                    GamePause();
                }
            }
        }
        #endregion
        // time drops by one per frame, so play length depends on frame rate: at 60 fps a time of
        // 3600 lasts about 60 seconds.
        if (Time.timeScale == 1)
        {
            time--; // decrease the time
        }

        timetext.GetComponent<GUIText>().text = "" + (time / 60);
        // The test is exact equality. Once time reaches 0, timeScale 0 stops the countdown, so
        // this block runs again each frame and keeps the popup open until play resumes.
        if (time == 0)
        { // if the time is zero for the level then show fail poup
            FindObjectOfType<TargetPopUp>().VideoPopTitle.text = "Time Up !";
            Time.timeScale = 0;
            FindObjectOfType<TargetPopUp>().VideoPopUp.SetActive(true);
        }

        // Check runs every frame, including while paused.
        Check();
    }

    void LevelCompleted()
    { // check and open the next level
        print(levelno);
        // Moves the saved UnlockTheme1 forward only when it equals SelectLevel.levelnum, so
        // replaying an older level leaves it unchanged.
        if (PlayerPrefs.GetInt("UnlockTheme1") == SelectLevel.levelnum)
        {
            PlayerPrefs.SetInt("UnlockTheme1", SelectLevel.levelnum + 1);
        }
        // unlockedLevels grows by one only when the selected level is at or above it; with 3
        // unlocked, finishing level 3 makes it 4, while finishing level 2 leaves it at 3.
        if (LevelSelectionCs.selectedLevel >= PlayerPrefs.GetInt("unlockedLevels"))
        {
            PlayerPrefs.SetInt("unlockedLevels", PlayerPrefs.GetInt("unlockedLevels") + 1);

        }
        
         Application.LoadLevel("LevelComplete");

    }

    void LevelFailed()
    { // open the fail scene
         Application.LoadLevel("LevelFailedd");
    }

    void levelnum()
    {
        // The scene name is built from the level number; levelno 2 loads "LevelSelection2".
        string levelnumber = "LevelSelection" + levelno;
            Application.LoadLevel(levelnumber);

    }

    void lvlFailed()
    {
        Application.LoadLevel("LevelFailedd");
    }

    public void LevelFailedCall()
    {
        // Invoke uses scaled time, so the fail scene loads 3 s later only while Time.timeScale is
        // above 0.
        Invoke("lvlFailed", 3f);
    }

    void CheckforFail()
    {
        // Running out of ammo with targets left freezes play and offers the video popup instead of
        // loading the fail scene.
        if (btscount == 0 && Tgcount >0)
        {
            print("total bullets to assign from array " + bullets[LevelSelection.level - 1]);
            print("time to assign " + timeToAssign);
            print("show video popup");
            FindObjectOfType<TargetPopUp>().VideoPopTitle.text = "Out of Ammo !";
            Time.timeScale = 0;
            FindObjectOfType<TargetPopUp>().VideoPopUp.SetActive(true);
            Debug.Log("fail");
        }

    }

    void Check()
    { // If the target count and the bottle count reaches zero then the level will be completed
        // Both branches need Tgcount at or below 0, so the level completes whatever bullets
        // remain. The IsInvoking guard stops a new LevelCompleted from being scheduled on every
        // frame of the 0.5 s delay.
        if (btscount == 0 && Tgcount <= 0 && !IsInvoking("LevelCompleted"))
        {
            Tgcount = 0;
            Debug.Log("Completed");

            Invoke("LevelCompleted", 0.5f);
        }
        if (Tgcount <= 0 && !IsInvoking("LevelCompleted"))
        {
            Tgcount = 0;
            Debug.Log("Completed");

            Invoke("LevelCompleted", 0.5f);
        }

    }

    // Functions For Buttons In Game.
    public void Resume() // function to resume back once paused
    {
        SoundController.Static.PlayClickSound();
        // Restoring timeScale lets the Update countdown and any pending Invoke calls go on.
        Time.timeScale = 1;
        pausePageCanvas.SetActive(false);
        HUD.gameObject.SetActive(true);
    }

    void PopupPage()
    {

    }

    void HomePage()
    {
        Application.LoadLevel("MainMenu");
    }

    public void ReStart() // replays the level
    {
        // Time.timeScale carries across scene loads, so it is reset to 1 before loading.
        Time.timeScale = 1;
        Application.LoadLevel("LoadingScene");

        // Application.LoadLevel does not switch scenes until the next frame, so loadedLevelName
        // here still names the level being replayed, which the loading scene then loads.
        Loading.LevelToLoad = Application.loadedLevelName;
    }

}
