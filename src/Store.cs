/*
 * On Start, becomes the shared instance and shows the saved totalmoney.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	public static Store _instance;
	public TextMesh totalMoneyTxt;

	void Start ()
	{
		_instance = this;
		totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
	}
}
