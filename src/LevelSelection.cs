using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public static int level = 1;
    public GUITexture[] leveltex;
    public int[] target;
    private float DivideX;     // To find the divisor we can use X = ScreenWidth/ pixelInset.x
    private float DivideY;     // Y = ScreenHeight/ pixelInset.y
    private float DivideWidth; // the width divisor
    private float DivideHeight;// the height divisor
    public float ScreenWidth;  // The width the UI was designed for
    public float ScreenHeight; // The height the UI was designed for
    public GUITexture[] allTextures;

    void Start()
    {
         allTextures = transform.GetComponentsInChildren<GUITexture>();

        SetUIResolution();

       
        if (PlayerPrefs.GetInt("unlockedLevels") <= 0)
        {
            PlayerPrefs.SetInt("unlockedLevels", 1);
        }
        level = PlayerPrefs.GetInt("unlockedLevels");

    }

    void SetUIResolution() //To resolve the resolution issue
    {
        foreach (GUITexture guitex in allTextures)
        {
            DivideX = ScreenWidth / guitex.pixelInset.x;
            DivideY = ScreenHeight / guitex.pixelInset.y;
            DivideWidth = ScreenWidth / guitex.pixelInset.width;
            DivideHeight = ScreenHeight / guitex.pixelInset.height;
            guitex.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
        }
    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
        }
    }
}
