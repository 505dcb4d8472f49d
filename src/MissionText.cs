using UnityEngine;

public class MissionText : MonoBehaviour {

    public string TextToDisplay;

    public int SizeForText;
	// Use this for initialization
	void Start () {

        // Integer division: a width of 1280 with SizeForText 40 gives 32, and a SizeForText of
        // zero throws.
        this.gameObject.GetComponent<GUIText>().fontSize = Screen.width / SizeForText;
        this.gameObject.GetComponent<GUIText>().text = TextToDisplay;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
