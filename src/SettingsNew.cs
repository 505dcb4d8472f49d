/*
 * A settings popup built from GUITexture children. Start first rescales every child's inset from
 * the ScreenWidth/ScreenHeight reference layout to the real screen, then stretches the background
 * and animates the popup in with iTween. Update hides the popup on Escape or on a click inside the
 * active close button. Both paths set Time.timeScale back to 1.
 */
using UnityEngine;

public class SettingsNew : MonoBehaviour
{

    public GUITexture bg;
    public GameObject popbg;
    public GUITexture close;

    private float DivideX;
    private float DivideY;
    private float DivideWidth;
    private float DivideHeight;
    public float ScreenWidth;
    public float ScreenHeight;
    public GUITexture[] allTextures;

    void Start()
    {
        allTextures = transform.GetComponentsInChildren<GUITexture>();
        SetUIResolution();
        // The background starts half a screen left of and below the centre and spans 1.2 screens
        // each way, so it covers the whole view.
        bg.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width * 1.2f, Screen.height * 1.2f);
        iTween.ScaleFrom(popbg.gameObject, iTween.Hash("x", -0.2f, "y", -0.2f, "time", 0.5));
        iTween.FadeTo(close.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));
    }
    private void SetUIResolution()
    {
        foreach (GUITexture current in this.allTextures)
        {
            // Each inset value is scaled by the ratio of screen to reference. For example, with a
            // reference width of 800, an inset x of 200 and a 1600-px screen, DivideX is 4 and the
            // new x is 1600/4 = 400.
            this.DivideX = this.ScreenWidth / current.pixelInset.x;
            this.DivideY = this.ScreenHeight / current.pixelInset.y;
            this.DivideWidth = this.ScreenWidth / current.pixelInset.width;
            this.DivideHeight = this.ScreenHeight / current.pixelInset.height;
            current.pixelInset = new Rect(Screen.width / this.DivideX, Screen.height / this.DivideY, Screen.width / this.DivideWidth, Screen.height / this.DivideHeight);
        }
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Time.timeScale = 1f;
            gameObject.SetActive(false);
        }
        if (Input.GetMouseButtonDown(0))
        {
            // The test uses the mouse position and also requires the close button to be active in
            // the hierarchy.
            if (close.GetScreenRect().Contains(Input.mousePosition) && close.gameObject.activeInHierarchy)
            {
                iTween.PunchScale(close.gameObject, iTween.Hash("x", 0.02, "y", 0.02, "time", 0.2f));
                Time.timeScale = 1f;
                gameObject.SetActive(false);
            }
        }
    }
}
