using UnityEngine;

/// <summary>
/// The TextMesh menu: swaps the gun-selection and level-selection panels in and out of view. The
/// panels stay active, since their scripts' instances must stay set.
/// </summary>
public class Menu : MonoBehaviour
{
	public static Menu _instance;
	public GameObject blackBg;
	public GameObject buyPopUp;
	public GameObject gunSelectionPanel;
	public GameObject levelSelectionPanel;

	void Awake ()
	{
		_instance = this;
	}

	public void ShowLevelSelection ()
	{
		Vector3 inView = gunSelectionPanel.transform.position;
		gunSelectionPanel.transform.position = levelSelectionPanel.transform.position;
		levelSelectionPanel.transform.position = inView;
	}
}
