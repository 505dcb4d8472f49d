/*
 * Runs a two-page in-app store. Start fills each price label from PlayerPrefs, keyed by product
 * SKU, and shows page one. StoreButtonaction takes a button name from UI events, starts a Google
 * purchase for the matching SKU or switches pages by setting Count. Update reads Count every frame
 * to show only the relevant Next or Prev button. Escape or the Back button loads the main menu
 * after half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour
{
	public GameObject NextBtn;
	public GameObject PrevBtn;
	public GameObject Part1;
	public GameObject Part2;

	public Text[] BuyPrices;
	public Text[] BuyPrices1;
	/// <summary>
	/// Holds 1 for the first page and 2 for the second. Update mirrors this value onto the
	/// visibility of the navigation buttons.
	/// </summary>
	public int Count;



	void Start ()
	{
		Count = 1;
		for (int i = 0; i < BuyPrices.Length; i++) {
			// A label shows "BUY" until a string has been saved under its SKU key.
			BuyPrices [i].text = PlayerPrefs.GetString (InAppPurchaseManager.allSkus [i], "BUY");
		}
		for (int i = 0; i < BuyPrices1.Length; i++) {
			// Second-page labels are offset by 12, so BuyPrices1[0] reads allSkus[12]. This label
			// array must not reach past the end of allSkus.
			BuyPrices1 [i].text = PlayerPrefs.GetString (InAppPurchaseManager.allSkus [i + 12], "BUY");
		}
		Part1.gameObject.SetActive (true);
		Part2.gameObject.SetActive (false);
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			// Invoke calls NextPage by name after 0.5 s. Each Escape press schedules another call.
			Invoke ("NextPage", .5f);
		}
		if (Count == 1) {
			NextBtn.gameObject.SetActive (true);
			PrevBtn.gameObject.SetActive (false);
		}
		if (Count == 2) {
			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Matches the exact button name. Buy1 to Buy6 buy SKUs 0 to 5, and Buy7 to Buy11 buy SKUs 12
	/// to 16. Any name that does not match does nothing.
	/// </summary>
	public void StoreButtonaction (string ClickButton)
	{
		if (ClickButton == "Buy1") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [0]);
			Debug.Log ("Buy1");
		}
		if (ClickButton == "Buy2") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [1]);
			Debug.Log ("Buy2");
		}
		if (ClickButton == "Buy3") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [2]);
			Debug.Log ("Buy3");
		}
		if (ClickButton == "Buy4") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [3]);
			Debug.Log ("Buy4");
		}
		if (ClickButton == "Buy5") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [4]);
			Debug.Log ("Buy5");
		}
		if (ClickButton == "Buy6") {
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [5]);
			Debug.Log ("Buy6");
		}
		if (ClickButton == "Back") {

			Invoke ("NextPage", .5f);
		}

		if (ClickButton == "Buy7") {
			Debug.Log ("Buy7");
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [12]);
		}
		if (ClickButton == "Buy8") {
			Debug.Log ("Buy8");
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [13]);
		}
		if (ClickButton == "Buy9") {
			Debug.Log ("Buy9");
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [14]);
		}
		if (ClickButton == "Buy10") {
			Debug.Log ("Buy10");
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [15]);
		}
		if (ClickButton == "Buy11") {
			Debug.Log ("Buy11");
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [16]);
		}
			
		if (ClickButton == "NextBtn") {
			// The page swap happens here, and Update flips the navigation buttons on its next
			// frame.
			Count = 2;
			Part1.gameObject.SetActive (false);
			Part2.gameObject.SetActive (true);

		}
		if (ClickButton == "PrevBtn") {
			Count = 1;
			Part1.gameObject.SetActive (true);
			Part2.gameObject.SetActive (false);
		}


	}

	void NextPage ()
	{
		
		// Loads the scene by name. This needs "MainMenu" to be in the build settings.
		Application.LoadLevel ("MainMenu");
	}
}
