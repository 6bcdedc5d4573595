/*
 * When a mouse press lands on this object's GUITexture, appends "_" plus the stored newgamename to
 * the oldgames preference, resets newgamename to "newgms" and calls gameConfigs.moreGames.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour
{
	private GameObject count;

	private GUIText countext;

	private GUITexture notification;

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.downFun();
		}
	}

	private void downFun()
	{
		if (base.GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			PlayerPrefs.SetString("oldgames", PlayerPrefs.GetString("oldgames") + "_" + PlayerPrefs.GetString("newgamename"));
			PlayerPrefs.SetString("newgamename", "newgms");
			gameConfigs.moreGames();
		}
	}
}
