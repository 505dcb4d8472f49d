/*
 * Runs a gun-selection screen where the player steps through gun models with next and previous
 * buttons, buys locked guns with saved money, or continues to level selection. State lives in
 * PlayerPrefs: "totalmoney", the one-based "SelectedGunNumber", and per-gun "gununlocked" flags
 * keyed by zero-based index and stored as the strings "true" or "false". Start restores the saved
 * index. Update raycasts from the mouse each frame and, on a click, changes indx, then calls
 * CheckGunsVisibleIndx, SelectCurrentGun and CheckGunIndx in that order so the model, the saved
 * choice and the labels match.
 */
using UnityEngine;
using Prime31;

public class GunSelectionCs : MonoBehaviour
{

	/// <summary>
	/// guns, gunsCosts and gunsCostsString are parallel arrays read with the same indx, so they
	/// need the same length and order.
	/// </summary>
	public GameObject[] guns;
	public int[] gunsCosts;
	public string[] gunsCostsString;
	public GameObject nextBtn;
	public GameObject preBtn;
	public static int selectedGun;
	public TextMesh gunCost;
	public TextMesh continueTxt;
	public TextMesh totalMoneyTxt;
	public GameObject costBtn;
	public GameObject sharebtn;
	public GameObject continueBtn;
	public GameObject watchBtn1;
	public GameObject watchBtn2;
	public GameObject watchBtn3;

	/// <summary>
	/// Zero-based position in guns; the saved "SelectedGunNumber" is always indx + 1.
	/// </summary>
	private int indx;
	public static GunSelectionCs _instance; 
	void Start ()
	{
		_instance = this;
		totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
		// Gun 0 is marked unlocked on every start, so the first gun can never be bought or locked.
		PlayerPrefs.SetString ("gununlocked" + 0, "true");
		// GetInt returns 0 when the key is missing, so a first run defaults to gun number 1, which
		// gives indx 0.
		if (PlayerPrefs.GetInt ("SelectedGunNumber") == 0) {
			PlayerPrefs.SetInt ("SelectedGunNumber", 1);
		}
		indx = PlayerPrefs.GetInt ("SelectedGunNumber") - 1;
		CheckGunsVisibleIndx ();
		SelectCurrentGun ();
		CheckGunIndx ();


	}

	private void LockGuns ()
	{
		PlayerPrefs.SetString ("gununlocked" + 1, "false");
		PlayerPrefs.SetString ("gununlocked" + 2, "false");
		PlayerPrefs.SetString ("gununlocked" + 3, "false");
		PlayerPrefs.SetString ("gununlocked" + 4, "false");
		PlayerPrefs.SetString ("gununlocked" + 5, "false");
		PlayerPrefs.SetString ("gununlocked" + 6, "false");
		PlayerPrefs.SetString ("gununlocked" + 7, "false");
		PlayerPrefs.SetString ("gununlocked" + 8, "false");
		PlayerPrefs.SetString ("gununlocked" + 9, "false");
	}

	private void UnLockAllGuns ()
	{
		PlayerPrefs.SetString ("gununlocked" + 1, "true");
		PlayerPrefs.SetString ("gununlocked" + 2, "true");
		PlayerPrefs.SetString ("gununlocked" + 3, "true");
		PlayerPrefs.SetString ("gununlocked" + 4, "true");
		PlayerPrefs.SetString ("gununlocked" + 5, "true");
		PlayerPrefs.SetString ("gununlocked" + 6, "true");
		PlayerPrefs.SetString ("gununlocked" + 7, "true");
		PlayerPrefs.SetString ("gununlocked" + 8, "true");
		PlayerPrefs.SetString ("gununlocked" + 9, "true");
	}

	private void CheckGunsVisibleIndx ()
	{
		// Every model is hidden and then only guns[indx] is shown; indx must lie in
		// 0..guns.Length-1 or the indexer throws.
		for (int i = 0; i < guns.Length; i++) {
			guns [i].SetActive (false);
		}
		guns [indx].SetActive (true);
	}

	private void CheckNextPreBtns ()
	{
		// At the first gun the previous button fades to 0.4 alpha, at the last gun the next button
		// does, and otherwise both return to full alpha over 0.2 seconds.
		if (indx <= 0) {

			iTween.FadeTo (preBtn.gameObject, iTween.Hash ("alpha", .4f, "time", .2f, "delay", 0, "easetype", "linear", "islocal", true));
			iTween.FadeTo (nextBtn.gameObject, iTween.Hash ("alpha", 1, "time", .2f, "delay", 0, "easetype", "linear", "islocal", true));
			
		} else if (indx >= guns.Length - 1) {

			iTween.FadeTo (preBtn.gameObject, iTween.Hash ("alpha", 1, "time", .2f, "delay", 0, "easetype", "linear", "islocal", true));
			iTween.FadeTo (nextBtn.gameObject, iTween.Hash ("alpha", .4f, "time", .2f, "delay", 0, "easetype", "linear", "islocal", true));

		} else {
			
			iTween.FadeTo (preBtn.gameObject, iTween.Hash ("alpha", 1, "time", .2f, "delay", 0, "easetype", "linear", "islocal", true));
			iTween.FadeTo (nextBtn.gameObject, iTween.Hash ("alpha", 1, "time", .2f, "delay", 0, "easetype", "linear", "islocal", true));
		}
	}

	public void CheckGunIndx ()
	{

		// The price string is set first and overwritten below only when this gun is already
		// unlocked.
		gunCost.text = gunsCostsString [indx].ToString ();
		print ("indx in gun " + indx);

		if (PlayerPrefs.GetString ("gununlocked" + indx) == "true") {
			continueTxt.text = "CONTINUE";

			if (indx > 0) {
				gunCost.text = "PURCHASED";
			} else {
				gunCost.text = "FREE";
			}
			print ("this one is purchased");
		} else {
			print ("in buy");
			continueTxt.text = "BUY";
		}

		// For a locked gun 1 the share button replaces both the cost and continue buttons, so
		// sharing is its only unlock path on this screen.
		if (indx == 1 && PlayerPrefs.GetString ("gununlocked1") != "true") {
			sharebtn.SetActive (true);
			costBtn.SetActive (false);
			continueBtn.SetActive (false);
		} else if (indx == 1 && PlayerPrefs.GetString ("gununlocked1") == "true") {
			sharebtn.SetActive (false);
			costBtn.SetActive (false);
			continueBtn.SetActive (true);
		} else {
			sharebtn.SetActive (false);
			costBtn.SetActive (true);
			continueBtn.SetActive (true);
		}

		// Locked guns 2, 3 and 4 each get their own watch button; the cost button from the branch
		// above stays visible for them.
		if (indx == 2 && PlayerPrefs.GetString ("gununlocked2") != "true") {
			watchBtn1.SetActive (true);
			watchBtn2.SetActive (false);
			watchBtn3.SetActive (false);

		} else if (indx == 3 && PlayerPrefs.GetString ("gununlocked3") != "true") {
			watchBtn1.SetActive (false);
			watchBtn2.SetActive (true);
			watchBtn3.SetActive (false);
		} else if (indx == 4 && PlayerPrefs.GetString ("gununlocked4") != "true") {
			watchBtn1.SetActive (false);
			watchBtn2.SetActive (false);
			watchBtn3.SetActive (true);

		} else {
			watchBtn1.SetActive (false);
			watchBtn2.SetActive (false);
			watchBtn3.SetActive (false);
		}


	}

	public void AfterSharedSuccessfully ()
	{
		// Unlocks gun 1 and swaps the share button for the continue button without re-running
		// CheckGunIndx.
		PlayerPrefs.SetString ("gununlocked1", "true");
		continueBtn.SetActive (true);
		sharebtn.SetActive (false);
		continueTxt.text = "CONTINUE";
	}

	private void SelectCurrentGun ()
	{
		PlayerPrefs.SetInt ("SelectedGunNumber", indx + 1);

	}

	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 100.0f)) {
			if (Input.GetMouseButtonDown (0)) {
				if (hit.collider.name == "nextBtnGun") {
					// Next wraps around: with 5 guns, indx 4 becomes 5, which is at or past
					// Length, so it resets to 0.
					if (indx < guns.Length) {
						indx++;
					}
					if (indx >= guns.Length) {
						indx = 0;
					}
					CheckGunsVisibleIndx ();
					SelectCurrentGun ();
					CheckGunIndx ();
				}

				if (hit.collider.name == "prevBtnGun") {
					// Previous wraps the other way: indx 0 becomes Length (5), then drops to 4.
					if (indx <= 0) {
						indx = guns.Length;
					}
					if (indx > 0) {
						indx--;
					}

					CheckGunsVisibleIndx ();
					SelectCurrentGun ();
					CheckGunIndx ();
				}
	
				if (hit.collider.name == "continueGsBtn") {
					// An unlocked gun goes straight on to level selection; a locked one is bought
					// if the saved money covers its cost.
					if (PlayerPrefs.GetString ("gununlocked" + indx) == "true") {
						
						Menu._instance.ShowLevelSelection ();
					} else {
						if (PlayerPrefs.GetInt ("totalmoney") >= gunsCosts [indx]) {
							print ("buy gun");
							// For example, 3000 money and a cost of 2500 leaves 500, which is then
							// written to this screen's label and to the labels on the level
							// selection and store screens.
							PlayerPrefs.SetInt ("totalmoney", (PlayerPrefs.GetInt ("totalmoney") - gunsCosts [indx]));
							totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
							LevelSelectionCs._instance.totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
							Store._instance.totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
							PlayerPrefs.SetString ("gununlocked" + indx, "true");
							PlayerPrefs.SetInt ("SelectedGunNumber", indx + 1);
							continueTxt.text = "CONTINUE";
							gunCost.text = "PURCHASED";
						} else {
							// With too little money a popup is shown over a dark background, and
							// nothing is saved.
							Menu._instance.blackBg.SetActive (true);
							Menu._instance.buyPopUp.SetActive (true);

							print ("no money go to store");
						}
					}
				}
			}
		}
	}
}
