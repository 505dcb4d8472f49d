/*
 * Runs a menu carousel of ten guns. ButtonActions takes Next and Prev clicks, moves CurrentCount,
 * sets a direction flag, enables RotateY only on the centred gun, and then blocks further arrow
 * clicks for 1.22 seconds. Every frame, Update refreshes the coin label and the arrow buttons, and
 * calls CheckLocks to match the price tags and the Buy or Continue button to the PlayerPrefs
 * unlock flags. Update then eases the guns around the current index toward fixed marker objects.
 * Buying spends the saved TotalScore and sets a GunNUnLocked flag; Continue stores
 * SelectedGunNumber and leaves the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All scene references are public fields filled in the Inspector. Unity calls Start once and
/// Update every frame. ButtonActions is public and matches a string key against fixed names.
/// Progress lives in PlayerPrefs, so it survives scene loads, while the fields here start fresh
/// each time the scene opens.
/// </summary>
public class GunSelection : MonoBehaviour {

	public Sprite Centre;
	public Sprite Left;
	public Sprite Right;
	/// <summary>
	/// Moved only by the first Next step, when CurrentCount becomes 2; it is eased toward
	/// OutMovePosLeft to clear the left side.
	/// </summary>
	public GameObject FirstObj;
	/// <summary>
	/// Outer carriers for the ten guns. Update moves their world transform.position toward the
	/// marker objects below. The Gun1 to Gun10 fields are separate objects whose local scale, local
	/// position and rotation are eased instead.
	/// </summary>
	public GameObject Gun1Obj;
	public GameObject Gun2Obj;
	public GameObject Gun3Obj;
	public GameObject Gun4Obj;
	public GameObject Gun5Obj;
	public GameObject Gun6Obj;
	public GameObject Gun7Obj;
	public GameObject Gun8Obj;
	public GameObject Gun9Obj;
	public GameObject Gun10Obj;
	/// <summary>
	/// Markers whose world positions are slot targets for Next steps: the new centre goes to
	/// MiddleMovePos, the incoming gun to RightMovePos, and the gun leaving to OutMovePosLeft.
	/// LeftMovePos is used only on the step to gun 2.
	/// </summary>
	public GameObject LeftMovePos;
	public GameObject MiddleMovePos;
	public GameObject RightMovePos;
	public GameObject OutMovePosLeft;
	public GameObject OutMovePosRight;
	/// <summary>
	/// Left-slot target for Next steps to gun 3 and beyond; the step to gun 2 uses LeftMovePos
	/// instead.
	/// </summary>
	public GameObject LeftMovePos1;
	/// <summary>
	/// Targets for Prev steps, chosen by CurrentCount1. Most steps send the new centre to
	/// MiddleMovePosBack1, its right neighbour to RightMovePosBack and the gun leaving to
	/// OutMovePosRight. MiddleMovePosBack is used only when returning to gun 1 or gun 9.
	/// LeftMovePosBack is used only for Gun1 when returning to gun 2.
	/// </summary>
	public GameObject MiddleMovePosBack;
	public GameObject RightMovePosBack;
	public GameObject LeftMovePosBack;
	public GameObject MiddleMovePosBack1;
	public GameObject LeftMovePosBack1;
	/// <summary>
	/// Per-gun objects whose local scale and rotation are eased with each move. The centred gun's
	/// object grows toward a uniform 1.085849. The left neighbour's object shrinks toward (0.5,
	/// 0.6, 0.5). On Prev steps, the right neighbour's object goes to (0.9629803, 0.637929,
	/// 0.8158579).
	/// </summary>
	public GameObject Gun1ToChngSprite;
	public GameObject Gun2ToChngSprite;
	public GameObject Gun3ToChngSprite;
	public GameObject Gun4ToChngSprite;
	public GameObject Gun5ToChngSprite;
	public GameObject Gun6ToChngSprite;
	public GameObject Gun7ToChngSprite;
	public GameObject Gun8ToChngSprite;
	public GameObject Gun9ToChngSprite;
	public GameObject Gun10ToChngSprite;
	public bool  canMove;
	public bool TempBool ;
	Quaternion  ForObj1;
	Quaternion  ForObj2;
	/// <summary>
	/// Only the rotations of these objects are read. On Next, the centred gun's marker turns toward
	/// MiddleRot and the left neighbour's toward LeftRot.
	/// </summary>
	public GameObject MiddleRot;
	public GameObject LeftRot;
	public GameObject RightRot;
	
	/// <summary>
	/// Rotation sources for Prev steps. The new centre's marker turns toward MiddleRotBack, its
	/// left neighbour's toward RightRotBack and its right neighbour's toward LeftRotBack. Returning
	/// to gun 1 is the exception: Gun1 uses MiddleRotBack and Gun2 uses LeftRotBack.
	/// </summary>
	public GameObject MiddleRotBack;
	public GameObject LeftRotBack;
	public GameObject RightRotBack;
	
	/// <summary>
	/// One-based index of the centred gun, 1 to 10. It selects the Next animation branch, the Buy
	/// or Continue state, the price charged and the value saved as SelectedGunNumber. ButtonActions
	/// does not clamp it; Update keeps it in range by hiding PrevBtn at 1 and NextBtn at 10.
	/// </summary>
	public int CurrentCount;
	/// <summary>
	/// Set equal to CurrentCount on each Prev click and read only by the Prev branches in Update.
	/// It keeps its default 0 until the first Prev, and Next leaves it unchanged; those Prev
	/// branches stay off then because IsClickedLeft is false.
	/// </summary>
	public int CurrentCount1;
	/// <summary>
	/// Every accepted Next or Prev sets exactly one of these two flags, and Update plays the
	/// matching group of branches. Both start false, so no carousel movement runs before the first
	/// click.
	/// </summary>
	public bool IsClickRight;
	public bool IsClickedLeft;
	
	/// <summary>
	/// Inner gun models. ButtonActions and MakeAllRotateFalse toggle their RotateY component, and
	/// the GunN...Values methods ease their pose. Each must carry a RotateY, because
	/// GetComponent&lt;RotateY&gt;() is dereferenced without a check and a missing one throws.
	/// </summary>
	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
	public GameObject Gun5;
	public GameObject Gun6;
	public GameObject Gun7;
	public GameObject Gun8;
	public GameObject Gun9;
	public GameObject Gun10;
	/// <summary>
	/// Index 0 to 9 holds guns 1 to 10. An entry is deactivated once that gun's unlock flag reads
	/// 1: in Start for all ten, and every frame in CheckLocks for guns 2 to 10.
	/// </summary>
	public GameObject[] Gunprices;
	/// <summary>
	/// For CurrentCount 1 to 10, CheckLocks shows exactly one of these. Continue appears for gun 1
	/// or any unlocked gun, and Buy for a gun whose flag is 0.
	/// </summary>
	public GameObject BuyBtn;
	public GameObject ContinueBtn;
	/// <summary>
	/// Update shows or hides these every frame from CurrentCount: Prev is hidden at 1 and Next at
	/// 10.
	/// </summary>
	public GameObject NextBtn;
	public GameObject PrevBtn;
	/// <summary>
	/// Lock for the arrow keys only. Each accepted Next or Prev clears it, and MakeCanClickTrue
	/// sets it again 1.22 seconds later. Continue, Buy and the other keys ignore it.
	/// </summary>
	public bool CanClick;
	
	/// <summary>
	/// Rewritten every frame from the saved TotalScore, so a purchase shows in the label on the
	/// next Update.
	/// </summary>
	public Text TotalCoinsText;
	/// <summary>
	/// Uses the same indexing as Gunprices. CheckLocks activates entries 1 to 9 when the matching
	/// flag is 1 and never touches entry 0.
	/// </summary>
	public GameObject[] Availables;

	/// <summary>
	/// Runs once before the first Update. It hides the price tags of guns already unlocked,
	/// including gun 1, which CheckLocks skips. It then centres the carousel on gun 1 with clicks
	/// enabled.
	/// </summary>
	void Start () {
		TempBool  = true;
		
		ForObj1 =Quaternion.Euler(0,332,0);
		ForObj2 = Quaternion.Euler(0,356,0);
		
		
		// Calls ChangeSprite four seconds after Start, which sets canMove to true.
		Invoke("ChangeSprite",4);
		
		// PlayerPrefs.GetInt returns 0 for a key never written, so on a fresh install every flag
		// reads locked and all tags stay visible; only a stored 1 hides a tag.
		if (PlayerPrefs.GetInt ("Gun1UnLocked") == 1) {
			Gunprices[0].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun2UnLocked") == 1) {
			Gunprices[1].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun3UnLocked") == 1) {
			Gunprices[2].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun4UnLocked") == 1) {
			Gunprices[3].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun5UnLocked") == 1) {
			Gunprices[4].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun6UnLocked") == 1) {
			Gunprices[5].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun7UnLocked") == 1) {
			Gunprices[6].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun8UnLocked") == 1) {
			Gunprices[7].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun9UnLocked") == 1) {
			Gunprices[8].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Gun10UnLocked") == 1) {
			Gunprices[9].gameObject.SetActive(false);
		}
		// CurrentCount starts at 1, CurrentCount1 stays 0 and both direction flags are false, so
		// no movement branch in Update matches until a button is pressed.
		CurrentCount = 1;
		IsClickRight = false;
		IsClickedLeft=false;
		// Arrow clicks are allowed from the start; the first Next or Prev is the first thing to
		// clear this flag.
		CanClick = true;
	}
	/// <summary>
	/// Update calls this every frame, so it follows PlayerPrefs without any explicit refresh. It
	/// first matches the tag and Available marker of guns 2 to 10 to their flags, then picks Buy or
	/// Continue for the centred gun. Example: with CurrentCount 3 and Gun3UnLocked 0, Buy shows.
	/// After a purchase sets the flag to 1, the next frame hides Gunprices[2], shows Availables[2]
	/// and swaps Buy for Continue.
	/// </summary>
	void CheckLocks(){

		// Each block acts only on a flag of 1. A flag of 0 leaves both objects as the scene or an
		// earlier frame left them, so once a price tag is hidden, nothing here shows it again.
		if (PlayerPrefs.GetInt ("Gun2UnLocked") == 1) {
			Gunprices[1].gameObject.SetActive(false);
			Availables[1].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun3UnLocked") == 1) {
			Gunprices[2].gameObject.SetActive(false);
			Availables[2].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun4UnLocked") == 1) {
			Gunprices[3].gameObject.SetActive(false);
			Availables[3].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun5UnLocked") == 1) {
			Gunprices[4].gameObject.SetActive(false);
			Availables[4].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun6UnLocked") == 1) {
			Gunprices[5].gameObject.SetActive(false);
			Availables[5].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun7UnLocked") == 1) {
			Gunprices[6].gameObject.SetActive(false);
			Availables[6].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun8UnLocked") == 1) {
			Gunprices[7].gameObject.SetActive(false);
			Availables[7].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun9UnLocked") == 1) {
			Gunprices[8].gameObject.SetActive(false);
			Availables[8].gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("Gun10UnLocked") == 1) {
			Gunprices[9].gameObject.SetActive(false);
			Availables[9].gameObject.SetActive(true);
		}
		
		
		
		// Gun 1 counts as always owned, so Continue shows without reading any flag. For guns 2 to
		// 10, a flag of 0 means Buy and 1 means Continue. Any other stored value, or a
		// CurrentCount outside 1 to 10, matches no branch and leaves both buttons unchanged.
		if (CurrentCount == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		if ((CurrentCount == 2) && PlayerPrefs.GetInt ("Gun2UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 2) && PlayerPrefs.GetInt ("Gun2UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		if ((CurrentCount == 3) && PlayerPrefs.GetInt ("Gun3UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 3) && PlayerPrefs.GetInt ("Gun3UnLocked") == 1) {
			ContinueBtn.gameObject.SetActive (true);
			BuyBtn.gameObject.SetActive (false);
		}
		if ((CurrentCount == 4) && PlayerPrefs.GetInt ("Gun4UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 4) && PlayerPrefs.GetInt ("Gun4UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		if ((CurrentCount == 5) && PlayerPrefs.GetInt ("Gun5UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 5) && PlayerPrefs.GetInt ("Gun5UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		if ((CurrentCount == 6) && PlayerPrefs.GetInt ("Gun6UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 6) && PlayerPrefs.GetInt ("Gun6UnLocked") == 1) {
			ContinueBtn.gameObject.SetActive (true);
			BuyBtn.gameObject.SetActive (false);
		}
		if ((CurrentCount == 7) && PlayerPrefs.GetInt ("Gun7UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 7) && PlayerPrefs.GetInt ("Gun7UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		if ((CurrentCount == 8) && PlayerPrefs.GetInt ("Gun8UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 8) && PlayerPrefs.GetInt ("Gun8UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		if ((CurrentCount == 9) && PlayerPrefs.GetInt ("Gun9UnLocked") == 0) {
			BuyBtn.gameObject.SetActive (true);
			ContinueBtn.gameObject.SetActive (false);
		} else if ((CurrentCount == 9) && PlayerPrefs.GetInt ("Gun9UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
		// Gun 10 follows the same rule as the others; the two SetActive calls run in the opposite
		// order, which does not matter because both take effect before the frame renders.
		if ((CurrentCount == 10) && PlayerPrefs.GetInt ("Gun10UnLocked") == 0) {
			ContinueBtn.gameObject.SetActive (false);
			BuyBtn.gameObject.SetActive (true);
		} else if ((CurrentCount == 10) && PlayerPrefs.GetInt ("Gun10UnLocked") == 1) {
			BuyBtn.gameObject.SetActive (false);
			ContinueBtn.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Eases Gun1 toward its centred scale and local position. Like every GunN...Values method, it
	/// moves one step per call and depends on being called every frame. Vector3.Lerp with t =
	/// Time.deltaTime * 1.5 closes a fixed share of the remaining gap. At 60 frames per second t is
	/// about 0.025, leaving about 22 percent of the gap after one second and about 5 percent after
	/// two. The Original variants never touch rotation.
	/// </summary>
	void Gun1OriginalValues(){
		Gun1.transform.localScale = Vector3.Lerp(Gun1.transform.localScale , new Vector3(6.090451f,6.090451f,6.090451f),Time.deltaTime * 1.5f);
		Gun1.transform.localPosition = Vector3.Lerp(Gun1.transform.localPosition , new Vector3(0,0,1.26f),Time.deltaTime * 1.5f);}
	/// <summary>
	/// Left-slot pose for Gun1: the same scale as centred, a local position shifted to (-0.82, 0,
	/// 1.26) and a fixed yaw of 90 degrees. Gun1 has no right-slot variant because it is never
	/// placed right of centre; Gun10 likewise has no left one.
	/// </summary>
	void Gun1LeftValues(){
		Gun1.transform.localScale = Vector3.Lerp(Gun1.transform.localScale , new Vector3(6.090451f,6.090451f,6.090451f),Time.deltaTime * 1.5f);
		Gun1.transform.localPosition = Vector3.Lerp(Gun1.transform.localPosition , new Vector3(-0.82f,0f,1.26f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0f,90,0f);
		// Slerp clamps t to 1. Time.deltaTime * 150 exceeds 1 whenever a frame takes longer than
		// 1/150 second, so at 60 frames per second (t about 2.5) the rotation jumps to the target
		// in one frame. Only above 150 frames per second is it blended, for example halfway per
		// frame at 300.
		Gun1.transform.rotation = Quaternion.Slerp(Gun1.transform.rotation , ForObj , Time.deltaTime * 150);
	}

	/// <summary>
	/// A gun's variants all target the same scale, so moving between slots changes only its local
	/// position and yaw once the scale has settled.
	/// </summary>
	void Gun2OriginalValues(){
		Gun2.transform.localScale = Vector3.Lerp(Gun2.transform.localScale , new Vector3(4.586f,5.89f,3.921f),Time.deltaTime * 1.5f);
		Gun2.transform.localPosition = Vector3.Lerp(Gun2.transform.localPosition , new Vector3(0,0,1.67f),Time.deltaTime * 1.5f);}
	void Gun2LeftValues(){
		Gun2.transform.localScale = Vector3.Lerp(Gun2.transform.localScale , new Vector3(4.586f,5.89f,3.921f),Time.deltaTime * 1.5f);
		Gun2.transform.localPosition = Vector3.Lerp(Gun2.transform.localPosition , new Vector3(-1.36f,0f,1.61f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,90f,0);
		Gun2.transform.rotation = Quaternion.Slerp(Gun2.transform.rotation , ForObj , Time.deltaTime * 150);
	}void Gun2RightValues(){
		Gun2.transform.localScale = Vector3.Lerp(Gun2.transform.localScale , new Vector3(4.586f,5.89f,3.921f),Time.deltaTime * 1.5f);
		Gun2.transform.localPosition = Vector3.Lerp(Gun2.transform.localPosition , new Vector3(1.06f, 0f,0.83f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0f,285f,0f);
		Gun2.transform.rotation = Quaternion.Slerp(Gun2.transform.rotation , ForObj , Time.deltaTime * 150);
	}

	/// <summary>
	/// The neighbour right of centre always takes its Right variant and the one on the left its
	/// Left variant, whichever way the step runs. Gun3 therefore takes Right beside gun 2 after
	/// Next or Prev, and Left beside gun 4.
	/// </summary>
	void Gun3OriginalValues(){
		Gun3.transform.localScale = Vector3.Lerp(Gun3.transform.localScale , new Vector3(4.955f,7.155f,5.38f),Time.deltaTime * 1.5f);
		Gun3.transform.localPosition = Vector3.Lerp(Gun3.transform.localPosition , new Vector3(0,0,1.98f),Time.deltaTime * 1.5f);}	
	/// <summary>
	/// The Right and Left variants set transform.rotation, a world rotation, while scale and
	/// position are local to the parent.
	/// </summary>
	void Gun3RightValues(){
		Gun3.transform.localScale = Vector3.Lerp(Gun3.transform.localScale , new Vector3(4.955f,7.155f,5.38f),Time.deltaTime * 1.5f);
		Gun3.transform.localPosition = Vector3.Lerp(Gun3.transform.localPosition , new Vector3(3.57f,0f,2.13f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0f,18f,0f);
		Gun3.transform.rotation = Quaternion.Slerp(Gun3.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun3LeftValues(){
		Gun3.transform.localScale = Vector3.Lerp(Gun3.transform.localScale , new Vector3(4.955f,7.155f,5.38f),Time.deltaTime * 1.5f);
		Gun3.transform.localPosition = Vector3.Lerp(Gun3.transform.localPosition , new Vector3(-1.36f,(0f),1.61f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,158,0);
		Gun3.transform.rotation = Quaternion.Slerp(Gun3.transform.rotation , ForObj , Time.deltaTime * 150);
	}

	/// <summary>
	/// Gun4's targets use a scale about a tenth of most others' and a local y of 1, so these
	/// constants belong to this model and cannot be swapped between guns.
	/// </summary>
	void Gun4OriginalValues(){
		Gun4.transform.localScale = Vector3.Lerp(Gun4.transform.localScale , new Vector3(0.4783f,0.611f,0.405f),Time.deltaTime * 1.5f);
		Gun4.transform.localPosition = Vector3.Lerp(Gun4.transform.localPosition , new Vector3(0,1,2.96f),Time.deltaTime * 1.5f);}
	void Gun4RightValues(){
		Gun4.transform.localScale = Vector3.Lerp(Gun4.transform.localScale , new Vector3(0.4783f,0.611f,0.405f),Time.deltaTime * 1.5f);
		Gun4.transform.localPosition = Vector3.Lerp(Gun4.transform.localPosition , new Vector3(7.6f, 0.7f,4.2f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,287f,0);
		Gun4.transform.rotation = Quaternion.Slerp(Gun4.transform.rotation , ForObj , Time.deltaTime * 150);
	}void Gun4LeftValues(){
		Gun4.transform.localScale = Vector3.Lerp(Gun4.transform.localScale , new Vector3(0.4783f,0.611f,0.405f),Time.deltaTime * 1.5f);
		Gun4.transform.localPosition = Vector3.Lerp(Gun4.transform.localPosition , new Vector3(-2.2f, 1f,2.5f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,80f,0);
		Gun4.transform.rotation = Quaternion.Slerp(Gun4.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	/// <summary>
	/// Gun5 uses yaw 0 on the right and 180 on the left; every side variant has its own fixed yaw
	/// rather than a shared angle.
	/// </summary>
	void Gun5OriginalValues(){
		Gun5.transform.localScale = Vector3.Lerp(Gun5.transform.localScale , new Vector3(5.368f,8.096f,6.325f),Time.deltaTime * 1.5f);
		Gun5.transform.localPosition = Vector3.Lerp(Gun5.transform.localPosition , new Vector3(0,0,1.36f),Time.deltaTime * 1.5f);}
	void Gun5RightValues(){
		Gun5.transform.localScale = Vector3.Lerp(Gun5.transform.localScale , new Vector3(5.368f,8.096f,6.325f),Time.deltaTime * 1.5f);
		Gun5.transform.localPosition = Vector3.Lerp(Gun5.transform.localPosition , new Vector3(1.64f, 0f,1.36f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,0f,0);
		Gun5.transform.rotation = Quaternion.Slerp(Gun5.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun5LeftValues(){
		Gun5.transform.localScale = Vector3.Lerp(Gun5.transform.localScale , new Vector3(5.368f,8.096f,6.325f),Time.deltaTime * 1.5f);
		Gun5.transform.localPosition = Vector3.Lerp(Gun5.transform.localPosition , new Vector3(-1f, 0f,1f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,180f,0);
		Gun5.transform.rotation = Quaternion.Slerp(Gun5.transform.rotation , ForObj , Time.deltaTime * 150);
	}


	/// <summary>
	/// Gun6 uses yaw 111 on the right and 261 on the left. Its centred local z of 2.0 is farther
	/// back than its side positions of 1.89 and 1.25.
	/// </summary>
	void Gun6OriginalValues(){
		Gun6.transform.localScale = Vector3.Lerp(Gun6.transform.localScale , new Vector3(7.057f,9.026f,5.98f),Time.deltaTime * 1.5f);
		Gun6.transform.localPosition = Vector3.Lerp(Gun6.transform.localPosition , new Vector3(0,0,2.0f),Time.deltaTime * 1.5f);}
	void Gun6RightValues(){
		Gun6.transform.localScale = Vector3.Lerp(Gun6.transform.localScale , new Vector3(7.057f,9.026f,5.98f),Time.deltaTime * 1.5f);
		Gun6.transform.localPosition = Vector3.Lerp(Gun6.transform.localPosition , new Vector3(2.66f, 0f,1.89f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,111f,0);
		Gun6.transform.rotation = Quaternion.Slerp(Gun6.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun6LeftValues(){
		Gun6.transform.localScale = Vector3.Lerp(Gun6.transform.localScale , new Vector3(7.057f,9.026f,5.98f),Time.deltaTime * 1.5f);
		Gun6.transform.localPosition = Vector3.Lerp(Gun6.transform.localPosition , new Vector3(-1f, -0f,1.25f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,261,0);
		Gun6.transform.rotation = Quaternion.Slerp(Gun6.transform.rotation , ForObj , Time.deltaTime * 150);
	}

	/// <summary>
	/// Gun7 keeps local y at 0.61 in all three poses, so its height does not change as it slides
	/// between slots.
	/// </summary>
	void Gun7OriginalValues(){
		Gun7.transform.localScale = Vector3.Lerp(Gun7.transform.localScale , new Vector3(2.781f,3.556f,2.356f),Time.deltaTime * 1.5f);
		Gun7.transform.localPosition = Vector3.Lerp(Gun7.transform.localPosition , new Vector3(0, 0.61f,2.22f),Time.deltaTime * 1.5f);}
	void Gun7LeftValues(){
		Gun7.transform.localScale = Vector3.Lerp(Gun7.transform.localScale , new Vector3(2.781f,3.556f,2.356f),Time.deltaTime * 1.5f);
		Gun7.transform.localPosition = Vector3.Lerp(Gun7.transform.localPosition , new Vector3(-1.43f, 0.61f,1.31f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,288f,0);
		Gun7.transform.rotation = Quaternion.Slerp(Gun7.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun7RightValues(){
		Gun7.transform.localScale = Vector3.Lerp(Gun7.transform.localScale , new Vector3(2.781f,3.556f,2.356f),Time.deltaTime * 1.5f);
		Gun7.transform.localPosition = Vector3.Lerp(Gun7.transform.localPosition , new Vector3(1.45f,0.61f,0.96f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,270f,0);
		Gun7.transform.rotation = Quaternion.Slerp(Gun7.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	/// <summary>
	/// Gun8 keeps yaw 0 on both sides. Its local y is 0.61 beside centre but 0 when centred, so it
	/// shifts height as it leaves or enters the middle.
	/// </summary>
	void Gun8OriginalValues(){
		Gun8.transform.localScale = Vector3.Lerp(Gun8.transform.localScale , new Vector3(4.654f,4.654f,4.654f),Time.deltaTime * 1.5f);
		Gun8.transform.localPosition = Vector3.Lerp(Gun8.transform.localPosition , new Vector3(0,0,2.45f),Time.deltaTime * 1.5f);}
	void Gun8RightValues(){
		Gun8.transform.localScale = Vector3.Lerp(Gun8.transform.localScale , new Vector3(4.654f,4.654f,4.654f),Time.deltaTime * 1.5f);
		Gun8.transform.localPosition = Vector3.Lerp(Gun8.transform.localPosition , new Vector3(2.08f, 0.61f,1.38f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,0f,0);
		Gun8.transform.rotation = Quaternion.Slerp(Gun8.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun8LeftValues(){
		Gun8.transform.localScale = Vector3.Lerp(Gun8.transform.localScale , new Vector3(4.654f,4.654f,4.654f),Time.deltaTime * 1.5f);
		Gun8.transform.localPosition = Vector3.Lerp(Gun8.transform.localPosition , new Vector3(-1.53f, 0.61f,2.4f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,0f,0);
		Gun8.transform.rotation = Quaternion.Slerp(Gun8.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun9OriginalValues(){
		Gun9.transform.localScale = Vector3.Lerp(Gun9.transform.localScale , new Vector3(15f,15f,15f),Time.deltaTime * 1.5f);
		Gun9.transform.localPosition = Vector3.Lerp(Gun9.transform.localPosition , new Vector3(0  , 0f,2.3f),Time.deltaTime * 1.5f);}
	/// <summary>
	/// Gun9 takes this pose when it is the incoming gun on the Next step to 8, and when it sits
	/// right of centre after the Prev step to 8.
	/// </summary>
	void Gun9RightValues(){
		Gun9.transform.localScale = Vector3.Lerp(Gun9.transform.localScale , new Vector3(15f,15f,15f),Time.deltaTime * 1.5f);
		Gun9.transform.localPosition = Vector3.Lerp(Gun9.transform.localPosition , new Vector3(4f,0f,2.59f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,121f,0);
		Gun9.transform.rotation = Quaternion.Slerp(Gun9.transform.rotation , ForObj , Time.deltaTime * 150);
	}
	void Gun9LeftValues(){
		Gun9.transform.localScale = Vector3.Lerp(Gun9.transform.localScale , new Vector3(15f,15f,15f),Time.deltaTime * 1.5f);
		Gun9.transform.localPosition = Vector3.Lerp(Gun9.transform.localPosition , new Vector3(-1.2f,0f,2.2f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,256,0);
		Gun9.transform.rotation = Quaternion.Slerp(Gun9.transform.rotation , ForObj , Time.deltaTime * 150);
	}

	/// <summary>
	/// Gun10 needs only centred and right poses. It enters on the right on the step to 9, becomes
	/// centre on the step to 10, and returns to the right pose after the Prev step to 9.
	/// </summary>
	void Gun10OriginalValues(){
		Gun10.transform.localScale = Vector3.Lerp(Gun10.transform.localScale , new Vector3(15.51f,15.51f,15.51f),Time.deltaTime * 1.5f);
		Gun10.transform.localPosition = Vector3.Lerp(Gun10.transform.localPosition , new Vector3(0,0,1.53f),Time.deltaTime * 1.5f);}
	void Gun10RightValues(){
		Gun10.transform.localScale = Vector3.Lerp(Gun10.transform.localScale , new Vector3(15.51f,15.51f,15.51f),Time.deltaTime * 1.5f);
		Gun10.transform.localPosition = Vector3.Lerp(Gun10.transform.localPosition , new Vector3(2.18f, 0f,1.56f),Time.deltaTime * 1.5f);
		Quaternion ForObj = Quaternion.Euler(0,281f,0);
		Gun10.transform.rotation = Quaternion.Slerp(Gun10.transform.rotation , ForObj , Time.deltaTime * 150);
	}

	// Update is called once per frame
	void Update () {
		// The Escape key sends the player back to the MainMenu scene, the same as the BackBtn key
		// in ButtonActions.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");
		}

	
		// TotalScore is read fresh every frame and shows 0 if the key was never written.
		TotalCoinsText.text = PlayerPrefs.GetInt ("TotalScore").ToString();
		// The arrow buttons are recomputed every frame, and this keeps CurrentCount within 1 to
		// 10: with Prev hidden at 1 and Next hidden at 10, no click can step past either end.
		if (CurrentCount == 1){
			PrevBtn.gameObject.SetActive(false);
		}
		if (CurrentCount >1){
			PrevBtn.gameObject.SetActive(true);
		}
		if (CurrentCount == 10){
			NextBtn.gameObject.SetActive(false);
		}
		if (CurrentCount < 10){
			NextBtn.gameObject.SetActive(true);
		}

		// Runs before the movement branches, so the Buy or Continue state for a new CurrentCount
		// is set in the same frame that the click's movement first plays.
		CheckLocks ();
		// Next branches: while IsClickRight stays true, the branch for the current count runs
		// every frame and shifts the carriers one slot left. For count n, gun n-1 moves to the
		// left slot, n to MiddleMovePos, n+1 to RightMovePos and n-2 out to OutMovePosLeft. Here n
		// is 2, so FirstObj takes the n-2 role and LeftMovePos is the left slot. The branch keeps
		// running after arrival, which holds everything at its targets.
		if (CurrentCount == 2 && IsClickRight) {
			
			// Activates the incoming gun's carrier on every frame of this branch. Nothing in this
			// class deactivates it again, so after a later Prev it stays active while easing to
			// OutMovePosRight.
			Gun3Obj.gameObject.SetActive(true);
			
			FirstObj.transform.position = Vector3.Lerp (FirstObj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun1Obj.transform.position = Vector3.Lerp (Gun1Obj.transform.position, LeftMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun2Obj.transform.position = Vector3.Lerp (Gun2Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			// The incoming gun moves at rate 3 here, against rate 2 in later branches. At 60
			// frames per second that is 0.05 of its gap per frame, twice the 0.025 of the other
			// carriers, so it reaches its slot first.
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 3f);
			
			// The scale targets mark each role. The gun moving left shrinks toward (0.5, 0.6, 0.5)
			// and the new centre grows toward a uniform 1.085849. At t = Time.deltaTime * 5.5,
			// about 0.092 per frame at 60 frames per second, roughly 6 percent of the gap remains
			// after half a second.
			Gun1ToChngSprite.transform.localScale = Vector3.Lerp (Gun1ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun2ToChngSprite.transform.localScale = Vector3.Lerp (Gun2ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun1ToChngSprite.transform.rotation = Quaternion.Slerp (Gun1ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			// RotateTowards turns by at most Time.deltaTime * 150 degrees per frame, a steady 150
			// degrees per second at any frame rate, so a 90-degree turn takes 0.6 seconds. The
			// left neighbour's marker uses Slerp instead and jumps to its target at normal frame
			// rates.
			Gun2ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun2ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			// The inner models follow the same roles: the left neighbour takes its Left pose, the
			// centre its Original pose and the incoming gun its Right pose.
			Gun1LeftValues();
			Gun2OriginalValues();
			Gun3RightValues();
		} 
		// Step to n = 3; from here on every Next branch moves carriers n-2, n-1, n and n+1 to
		// OutMovePosLeft, LeftMovePos1, MiddleMovePos and RightMovePos, the last at rate 2.
		if (CurrentCount == 3 && IsClickRight) {
			
			Gun4Obj.gameObject.SetActive(true);
			
			Gun1Obj.transform.position = Vector3.Lerp (Gun1Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun2Obj.transform.position = Vector3.Lerp (Gun2Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			
			Gun2ToChngSprite.transform.localScale = Vector3.Lerp (Gun2ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun3ToChngSprite.transform.localScale = Vector3.Lerp (Gun3ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			Gun2LeftValues();
			Gun3OriginalValues();
			Gun4RightValues();
			
			
			
			// The order of statements inside a branch does not change the result, because each one
			// writes a different transform and all are applied before the frame renders.
			Gun2ToChngSprite.transform.rotation = Quaternion.Slerp (Gun2ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun3ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun3ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
		} 
		// Step to n = 4: Gun2Obj leaves left, Gun3Obj moves to LeftMovePos1, Gun4Obj centres, and
		// Gun5Obj, just activated, slides to RightMovePos.
		if (CurrentCount == 4 && IsClickRight) {
			
			Gun5Obj.gameObject.SetActive(true);
			
			Gun2Obj.transform.position = Vector3.Lerp (Gun2Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			Gun3ToChngSprite.transform.localScale = Vector3.Lerp (Gun3ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun4ToChngSprite.transform.localScale = Vector3.Lerp (Gun4ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			Gun3ToChngSprite.transform.rotation = Quaternion.Slerp (Gun3ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun4ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun4ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun3LeftValues();
			Gun4OriginalValues();
			Gun5RightValues();
			
			
			
			
		} 
		// Step to n = 5: Gun6Obj is activated and brought in on the right while Gun3Obj leaves
		// left.
		if (CurrentCount == 5 && IsClickRight) {
			
			Gun6Obj.gameObject.SetActive(true);
			
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			Gun4ToChngSprite.transform.localScale = Vector3.Lerp (Gun4ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun5ToChngSprite.transform.localScale = Vector3.Lerp (Gun5ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			Gun4ToChngSprite.transform.rotation = Quaternion.Slerp (Gun4ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun5ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun5ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun4LeftValues();
			Gun5OriginalValues();
			Gun6RightValues();
			
			
			
		} 
		// Step to n = 6: Gun7Obj enters and Gun4Obj leaves.
		if (CurrentCount == 6 && IsClickRight) {
			
			Gun7Obj.gameObject.SetActive(true);
			
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			Gun5ToChngSprite.transform.localScale = Vector3.Lerp (Gun5ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun6ToChngSprite.transform.localScale = Vector3.Lerp (Gun6ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			
			
			Gun5LeftValues();
			Gun6OriginalValues();
			Gun7RightValues();
			
			
			Gun5ToChngSprite.transform.rotation = Quaternion.Slerp (Gun5ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun6ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun6ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			
			
		} 
		// Step to n = 7: Gun8Obj enters and Gun5Obj leaves.
		if (CurrentCount == 7 && IsClickRight) {
			
			Gun8Obj.gameObject.SetActive(true);
			
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			
			Gun6ToChngSprite.transform.localScale = Vector3.Lerp (Gun6ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun7ToChngSprite.transform.localScale = Vector3.Lerp (Gun7ToChngSprite.transform.localScale ,new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			
			
			
			Gun6ToChngSprite.transform.rotation = Quaternion.Slerp (Gun6ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun7ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun7ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun6LeftValues();
			Gun7OriginalValues();
			Gun8RightValues();
			
		} 
		// Step to n = 8: Gun9Obj enters and Gun6Obj leaves.
		if (CurrentCount == 8 && IsClickRight) {
			
			Gun9Obj.gameObject.SetActive(true);
			
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun9Obj.transform.position = Vector3.Lerp (Gun9Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			
			Gun7ToChngSprite.transform.localScale = Vector3.Lerp (Gun7ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun8ToChngSprite.transform.localScale = Vector3.Lerp (Gun8ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			
			
			Gun7ToChngSprite.transform.rotation = Quaternion.Slerp (Gun7ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun8ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun8ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun7LeftValues();
			Gun8OriginalValues();
			Gun9RightValues();
			
		} 
		// Step to n = 9: Gun10Obj, the last carrier, enters on the right; the step to 10 below
		// brings in nothing.
		if (CurrentCount == 9 && IsClickRight) {
			
			Gun10Obj.gameObject.SetActive(true);
			
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun9Obj.transform.position = Vector3.Lerp (Gun9Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			Gun10Obj.transform.position = Vector3.Lerp (Gun10Obj.transform.position, RightMovePos.transform.position, Time.deltaTime * 2f);
			
			Gun8ToChngSprite.transform.localScale = Vector3.Lerp (Gun8ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun9ToChngSprite.transform.localScale = Vector3.Lerp (Gun9ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			
			Gun8ToChngSprite.transform.rotation = Quaternion.Slerp (Gun8ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun9ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun9ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun8LeftValues();
			Gun9OriginalValues();
			Gun10RightValues();
			
		} 
		// Last Next step: only three carriers move because there is no gun 11. Gun10 takes its
		// Original pose and no Right pose is set.
		if (CurrentCount == 10 && IsClickRight) {
			
			
			
			// Gun8Obj is the n-2 carrier that leaves to the left here.
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, OutMovePosLeft.transform.position, Time.deltaTime * 1.5f);
			Gun9Obj.transform.position = Vector3.Lerp (Gun9Obj.transform.position, LeftMovePos1.transform.position, Time.deltaTime * 1.5f);
			Gun10Obj.transform.position = Vector3.Lerp (Gun10Obj.transform.position, MiddleMovePos.transform.position, Time.deltaTime * 1.5f);
			
			Gun9ToChngSprite.transform.localScale = Vector3.Lerp (Gun9ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun10ToChngSprite.transform.localScale = Vector3.Lerp (Gun10ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			
			
			Gun9ToChngSprite.transform.rotation = Quaternion.Slerp (Gun9ToChngSprite.transform.rotation , LeftRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun10ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun10ToChngSprite.transform.rotation , MiddleRot.transform.rotation , (Time.deltaTime * 150));
			
			Gun9LeftValues();
			Gun10OriginalValues();
		}
		
		
		
		
		// Prev branches run while IsClickedLeft is true and are keyed on CurrentCount1, the count
		// after the decrement, so 9 is the highest reached. For m = 1 only three carriers move:
		// Gun1Obj back to MiddleMovePosBack, Gun2Obj to RightMovePosBack, and Gun3Obj out to
		// OutMovePosRight at rate 2. FirstObj is not moved.
		if (CurrentCount1 == 1 && IsClickedLeft ) {
			Gun1Obj.transform.position = Vector3.Lerp (Gun1Obj.transform.position, MiddleMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun2Obj.transform.position = Vector3.Lerp (Gun2Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun1ToChngSprite.transform.localScale = (Vector3.Lerp (Gun1ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f)));
			// On Prev, the gun moving into the right slot takes its own marker scale (0.9629803,
			// 0.637929, 0.8158579), which differs from the (0.5, 0.6, 0.5) used for the left slot.
			Gun2ToChngSprite.transform.localScale = (Vector3.Lerp (Gun2ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f)));
			Gun1OriginalValues();
			Gun2RightValues();
			// Gun1's marker turns toward MiddleRotBack by Slerp, which is effectively instant at
			// normal frame rates. Gun2's turns toward LeftRotBack at 150 degrees per second.
			Gun1ToChngSprite.transform.rotation = Quaternion.Slerp (Gun1ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation , (Time.deltaTime * 150));
			Gun2ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun2ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, (Time.deltaTime * 150));
		} 
		// General Prev pattern for m = 2 to 8: carrier m-1 goes to the left marker at rate 2.5, m
		// to MiddleMovePosBack1, m+1 to RightMovePosBack, and m+2 out to OutMovePosRight at rate
		// 2. Only m = 2 uses LeftMovePosBack for the left carrier; higher values use
		// LeftMovePosBack1.
		if (CurrentCount1 == 2 && IsClickedLeft) {
			// At rate 2.5 the gun coming back from the left closes about 0.042 of its gap per
			// frame at 60 frames per second, faster than the 0.025 of the pair shifting right.
			Gun1Obj.transform.position = Vector3.Lerp (Gun1Obj.transform.position, LeftMovePosBack.transform.position, Time.deltaTime * 2.5f);
			Gun2Obj.transform.position = Vector3.Lerp (Gun2Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun1ToChngSprite.transform.localScale = Vector3.Lerp (Gun1ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun2ToChngSprite.transform.localScale = Vector3.Lerp (Gun2ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			// Prev sets three marker scales (left neighbour, centre and right neighbour), while
			// Next sets only two, for the left neighbour and the centre.
			Gun3ToChngSprite.transform.localScale = Vector3.Lerp (Gun3ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun2OriginalValues();
			Gun1LeftValues();
			Gun3RightValues();
			
			
			// The new centre turns toward MiddleRotBack at 150 degrees per second. The left
			// neighbour jumps toward RightRotBack by Slerp, and the right neighbour turns toward
			// LeftRotBack at 150 degrees per second.
			Gun2ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun2ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun1ToChngSprite.transform.rotation = Quaternion.Slerp (Gun1ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun3ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun3ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
			
		}
		
		// Example for m = 3, after Prev from 4: Gun2Obj returns to LeftMovePosBack1, Gun3Obj
		// centres at MiddleMovePosBack1, Gun4Obj moves to RightMovePosBack and Gun5Obj leaves to
		// OutMovePosRight. The models take Gun2 Left, Gun3 Original and Gun4 Right.
		if (CurrentCount1 == 3 && IsClickedLeft) {
			Gun2Obj.transform.position = Vector3.Lerp (Gun2Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2.5f);
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun2ToChngSprite.transform.localScale = Vector3.Lerp (Gun2ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun3ToChngSprite.transform.localScale = Vector3.Lerp (Gun3ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun4ToChngSprite.transform.localScale = Vector3.Lerp (Gun4ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun3OriginalValues();
			Gun2LeftValues();
			Gun4RightValues();
			
			
			Gun3ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun3ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun2ToChngSprite.transform.rotation = Quaternion.Slerp (Gun2ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun4ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun4ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
			
		}
		
		// m = 4, after Prev from 5: Gun3 returns left, Gun4 centres, Gun5 moves right and Gun6Obj
		// leaves.
		if (CurrentCount1 == 4 && IsClickedLeft) {
			Gun3Obj.transform.position = Vector3.Lerp (Gun3Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2.5f);
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun3ToChngSprite.transform.localScale = Vector3.Lerp (Gun3ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun4ToChngSprite.transform.localScale = Vector3.Lerp (Gun4ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun5ToChngSprite.transform.localScale = Vector3.Lerp (Gun5ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun4OriginalValues();
			Gun3LeftValues();
			Gun5RightValues();
			
			
			Gun4ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun4ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun3ToChngSprite.transform.rotation = Quaternion.Slerp (Gun3ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun5ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun5ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
			
		}
		
		// m = 5: Gun4 returns left, Gun5 centres, Gun6 moves right and Gun7Obj leaves.
		if (CurrentCount1 == 5 && IsClickedLeft) {
			Gun4Obj.transform.position = Vector3.Lerp (Gun4Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2.5f);
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun4ToChngSprite.transform.localScale = Vector3.Lerp (Gun4ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun5ToChngSprite.transform.localScale = Vector3.Lerp (Gun5ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun6ToChngSprite.transform.localScale = Vector3.Lerp (Gun6ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun5OriginalValues();
			Gun4LeftValues();
			Gun6RightValues();
			
			
			Gun5ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun5ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun4ToChngSprite.transform.rotation = Quaternion.Slerp (Gun4ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun6ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun6ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
			
		}
		
		// m = 6: Gun5 returns left, Gun6 centres, Gun7 moves right and Gun8Obj leaves.
		if (CurrentCount1 == 6 && IsClickedLeft) {
			Gun5Obj.transform.position = Vector3.Lerp (Gun5Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2.5f);
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun5ToChngSprite.transform.localScale = Vector3.Lerp (Gun5ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun6ToChngSprite.transform.localScale = Vector3.Lerp (Gun6ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun7ToChngSprite.transform.localScale = Vector3.Lerp (Gun7ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun6OriginalValues();
			Gun5LeftValues();
			Gun7RightValues();
			
			
			Gun6ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun6ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun5ToChngSprite.transform.rotation = Quaternion.Slerp (Gun5ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun7ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun7ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
		}
		
		// m = 7: Gun6 returns left, Gun7 centres, Gun8 moves right and Gun9Obj leaves.
		if (CurrentCount1 == 7 && IsClickedLeft) {
			Gun6Obj.transform.position = Vector3.Lerp (Gun6Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2.5f);
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun9Obj.transform.position = Vector3.Lerp (Gun9Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun6ToChngSprite.transform.localScale = Vector3.Lerp (Gun6ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun7ToChngSprite.transform.localScale = Vector3.Lerp (Gun7ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun8ToChngSprite.transform.localScale = Vector3.Lerp (Gun8ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun7OriginalValues();
			Gun6LeftValues();
			Gun8RightValues();
			
			
			Gun7ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun7ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun6ToChngSprite.transform.rotation = Quaternion.Slerp (Gun6ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun8ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun8ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
		}
		
		// m = 8: Gun7 returns left, Gun8 centres, Gun9 moves right and Gun10Obj leaves to
		// OutMovePosRight.
		if (CurrentCount1 == 8 && IsClickedLeft) {
			Gun7Obj.transform.position = Vector3.Lerp (Gun7Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, MiddleMovePosBack1.transform.position, Time.deltaTime * 1.5f);
			Gun9Obj.transform.position = Vector3.Lerp (Gun9Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun10Obj.transform.position = Vector3.Lerp (Gun10Obj.transform.position, OutMovePosRight.transform.position, Time.deltaTime * 2f);
			Gun7ToChngSprite.transform.localScale = Vector3.Lerp (Gun7ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun8ToChngSprite.transform.localScale = Vector3.Lerp (Gun8ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun9ToChngSprite.transform.localScale = Vector3.Lerp (Gun9ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			
			Gun8OriginalValues();
			Gun7LeftValues();
			Gun9RightValues();
			
			Gun8ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun8ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			
			Gun7ToChngSprite.transform.rotation = Quaternion.Slerp (Gun7ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun9ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun9ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
		}
		
		// Last Prev branch, m = 9. Gun9 centres at MiddleMovePosBack rather than
		// MiddleMovePosBack1, Gun10 takes the right slot, and Gun8 returns left at rate 2. No
		// carrier leaves right because there is no gun 11.
		if (CurrentCount1 == 9 && IsClickedLeft) {
			Gun9Obj.transform.position = Vector3.Lerp (Gun9Obj.transform.position, MiddleMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun10Obj.transform.position = Vector3.Lerp (Gun10Obj.transform.position, RightMovePosBack.transform.position, Time.deltaTime * 1.5f);
			Gun8Obj.transform.position = Vector3.Lerp (Gun8Obj.transform.position, LeftMovePosBack1.transform.position, Time.deltaTime * 2f);
			Gun8ToChngSprite.transform.localScale = Vector3.Lerp (Gun8ToChngSprite.transform.localScale , new Vector3(0.5f,0.6f,0.5f) , (Time.deltaTime * 5.5f));
			Gun9ToChngSprite.transform.localScale = Vector3.Lerp (Gun9ToChngSprite.transform.localScale , new Vector3(1.085849f,1.085849f,1.085849f) , (Time.deltaTime * 5.5f));
			Gun10ToChngSprite.transform.localScale = Vector3.Lerp (Gun10ToChngSprite.transform.localScale , new Vector3(0.9629803f,0.637929f,0.8158579f) , (Time.deltaTime * 5.5f));
			Gun9OriginalValues();
			Gun8LeftValues();
			Gun10RightValues();
			
			Gun8ToChngSprite.transform.rotation = Quaternion.Slerp (Gun8ToChngSprite.transform.rotation , RightRotBack.transform.rotation , Time.deltaTime * 150);
			Gun9ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun9ToChngSprite.transform.rotation , MiddleRotBack.transform.rotation, Time.deltaTime * 150);
			Gun10ToChngSprite.transform.rotation = Quaternion.RotateTowards (Gun10ToChngSprite.transform.rotation , LeftRotBack.transform.rotation, Time.deltaTime * 150);
		}
	}
	/// <summary>
	/// Target of the Invoke in Start; it only sets canMove to true.
	/// </summary>
	void ChangeSprite(){
		canMove = true;
	}
	/// <summary>
	/// Public entry point for the UI, keyed by exact strings: Next, Prev, Continue, Buy,
	/// UnlockAllGuns and BackBtn. Any other string does nothing. Each key is tested in turn against
	/// the same argument, so at most one branch runs per call.
	/// </summary>
	public void ButtonActions(string ClickedButton){
		
		// Next is ignored while CanClick is false, so no second step starts within 1.22 seconds of
		// the last. Example: from 4, a click makes CurrentCount 5, sets IsClickRight, enables
		// Gun5's RotateY and blocks arrow clicks. From the next Update, the n = 5 branch moves the
		// carriers.
		if (ClickedButton == "Next" && CanClick == true) {
			IsClickRight = true;
			IsClickedLeft = false;
			
			CurrentCount = CurrentCount + 1;
			
			// Every RotateY is disabled first, so only the new centre ends up with it enabled.
			MakeAllRotateFalse();
			// With the arrows keeping CurrentCount in range, Next can only produce 2 to 10, so
			// there is no case for 1 here.
			if (CurrentCount == 2) {
				Gun2.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 3) {
				Gun3.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 4) {
				Gun4.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 5) {
				Gun5.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 6) {
				Gun6.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 7) {
				Gun7.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 8) {
				Gun8.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 9) {
				Gun9.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 10) {
				Gun10.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			
			// MakeCanClickTrue sets CanClick again after 1.22 seconds. Calls to it are matched by
			// name at run time, so renaming it breaks the timer silently.
			CanClick = false;
			Invoke("MakeCanClickTrue",(1.22f));
		}
		// Prev works like Next but also copies the lowered count into CurrentCount1, which the
		// Prev branches in Update read. Example: from 5, Prev makes both counts 4, sets
		// IsClickedLeft and enables Gun4's RotateY.
		if (ClickedButton == "Prev" && CanClick == true) {
			IsClickRight = false;
			IsClickedLeft = true;
			CurrentCount = CurrentCount - 1;
			CurrentCount1 = CurrentCount;
			
			MakeAllRotateFalse();
			if (CurrentCount == 1) {
				Gun1.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 2) {
				Gun2.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 3) {
				Gun3.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 4) {
				Gun4.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 5) {
				Gun5.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 6) {
				Gun6.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 7) {
				Gun7.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 8) {
				Gun8.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 9) {
				Gun9.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			if (CurrentCount == 10) {
				Gun10.gameObject.GetComponent<RotateY> (). enabled = true;
			}
			CanClick = false;
			Invoke("MakeCanClickTrue",(1.22f));
		}
		// This branch checks neither CanClick nor any unlock flag; CheckLocks shows ContinueBtn
		// only for gun 1 or an unlocked gun.
		if (ClickedButton == "Continue") {

			Debug.Log ("Continue");
			// Stores the one-based index, 1 to 10, under SelectedGunNumber, then switches to the
			// LevelSelection1 scene.
			PlayerPrefs.SetInt("SelectedGunNumber",CurrentCount);
			Application.LoadLevel ("LevelSelection1");
		}
		// Buy charges the centred gun's price from TotalScore only if that gun is still locked and
		// affordable; if it is locked but too costly, the Store scene loads. An unlocked gun, or
		// CurrentCount 1, does nothing. Prices rise from 10000 for gun 2 to 500000 for gun 10.
		if (ClickedButton == "Buy") {
			Debug.Log ("Buyyy");
			// Example: with TotalScore 12000 on gun 2, the 10000 check passes, the flag becomes 1
			// and TotalScore becomes 2000. With 9000, the else branch loads Store and nothing is
			// written.
			if(CurrentCount == 2 && PlayerPrefs.GetInt("Gun2UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 10000) {
				PlayerPrefs.SetInt("Gun2UnLocked",1);
				// The flag is written before the score drops. PlayerPrefs.Save is not called here,
				// so the values reach disk whenever Unity next saves preferences, such as on quit.
				// The coin label and CheckLocks show them on the next Update.
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 10000));
			} else if(CurrentCount == 2 && PlayerPrefs.GetInt("Gun2UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 10000) {
				Application.LoadLevel("Store");
			}
			
			// Gun 3 costs 25000. Each later block repeats the same check with its own price, and
			// only one block can match a given CurrentCount.
			if(CurrentCount == 3 && PlayerPrefs.GetInt("Gun3UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 25000) {
				PlayerPrefs.SetInt("Gun3UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 25000));
			} else if(CurrentCount == 3 && PlayerPrefs.GetInt("Gun3UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 25000) {
				Application.LoadLevel("Store");
			}
			
			if(CurrentCount == 4 && PlayerPrefs.GetInt("Gun4UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 50000) {
				PlayerPrefs.SetInt("Gun4UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 50000));	
			}  else if(CurrentCount == 4 && PlayerPrefs.GetInt("Gun4UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 50000) {
				Application.LoadLevel("Store");
			}
			
			if(CurrentCount == 5 && PlayerPrefs.GetInt("Gun5UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 100000) {
				PlayerPrefs.SetInt("Gun5UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 100000));	
			} else if(CurrentCount == 5 && PlayerPrefs.GetInt("Gun5UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 100000) {
				Application.LoadLevel("Store");
			}
			
			if(CurrentCount == 6 && PlayerPrefs.GetInt("Gun6UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 150000) {
				PlayerPrefs.SetInt("Gun6UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 150000));	
			} else if(CurrentCount == 6 && PlayerPrefs.GetInt("Gun6UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 150000) {
				Application.LoadLevel("Store");
			}
			
			if(CurrentCount == 7 && PlayerPrefs.GetInt("Gun7UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 200000) {
				PlayerPrefs.SetInt("Gun7UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 200000));	
			}  else if(CurrentCount == 7 && PlayerPrefs.GetInt("Gun7UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 200000) {
				Application.LoadLevel("Store");
			}
			
			if(CurrentCount == 8 && PlayerPrefs.GetInt("Gun8UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 300000) {
				PlayerPrefs.SetInt("Gun8UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 300000));	
			} else if(CurrentCount == 8 && PlayerPrefs.GetInt("Gun8UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 300000) {
				Application.LoadLevel("Store");
			}
			
			if(CurrentCount == 9 && PlayerPrefs.GetInt("Gun9UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 400000) {
				PlayerPrefs.SetInt("Gun9UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 400000));	
			}  else if(CurrentCount == 9 && PlayerPrefs.GetInt("Gun9UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 400000) {
				Application.LoadLevel("Store");
			}
			
			// Gun 10 is the most expensive at 500000. Every check reads TotalScore from
			// PlayerPrefs again rather than keeping a local copy.
			if(CurrentCount == 10 && PlayerPrefs.GetInt("Gun10UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") >= 500000) {
				PlayerPrefs.SetInt("Gun10UnLocked",1);
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore") - 500000));	
			} else if(CurrentCount == 10 && PlayerPrefs.GetInt("Gun10UnLocked") == 0 && PlayerPrefs.GetInt("TotalScore") < 500000) {
				Application.LoadLevel("Store");
			}
		}
		// Starts a purchase through GoogleIAB for the product at index 17 of
		// InAppPurchaseManager.allSkus. This method itself changes no unlock flag or score.
		if (ClickedButton == "UnlockAllGuns") {
			Debug.Log("UnLock All");
			
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[17]);
		}
		// Same effect as the Escape key in Update: loads the MainMenu scene.
		if (ClickedButton == "BackBtn") {
			Application.LoadLevel("MainMenu");
		}
	}
	/// <summary>
	/// Runs 1.22 seconds after each accepted Next or Prev and sets CanClick again.
	/// </summary>
	void MakeCanClickTrue(){
		CanClick = true;
	}
	/// <summary>
	/// Disables RotateY on all ten models. ButtonActions calls it before enabling the new centre,
	/// so only one model has it enabled afterwards.
	/// </summary>
	void MakeAllRotateFalse(){
		Gun1.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun2.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun3.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun4.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun5.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun6.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun7.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun8.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun9.gameObject.GetComponent<RotateY> (). enabled = false;
		Gun10.gameObject.GetComponent<RotateY> (). enabled = false;
	}
}
