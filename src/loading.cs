/*
 * Shows a loading screen, then loads the next level scene. Start resets the time scale, stretches
 * the background to the full screen, sizes each child of Loadinggroup through the Guitexscale
 * helper and slides the train object with iTween. Each frame afterwards queues a coroutine that
 * waits and then loads "Level" plus Menu.Levelnumber.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
	public static string levelname;

	public static int levelnumber;

	private GUITexture bg;

	public Transform Loadinggroup;

	private void Awake()
	{
	}

	private void Start()
	{
		// A timeScale left at 0 would stall both the iTween slide and the scaled WaitForSeconds in
		// waittoload.
		Time.timeScale = 1f;

		GameObject.Find("Loadingbg").GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		foreach (Transform item in Loadinggroup)
		{
			// The results are read back from Guitexscale.ydashval and zval, so this call must come
			// before the next line.
			Guitexscale.buttoncalculations(item.GetComponent<GUITexture>().pixelInset.width, item.GetComponent<GUITexture>().pixelInset.height, 1280f, 720f);
			// Both the width and the height divide Screen.width, not Screen.height.
			item.GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
		iTween.MoveTo(GameObject.Find("Loadingtrain"), iTween.Hash("x", 0.6, "time", 15, "delay", 0.5, "easeType", "easeOutExpo"));

		GameObject.Find("Loadingtexat").GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width / 3f, Screen.height / 15);
	}

	private void Update()
	{
		// Stream progress runs from 0 to 1 and is used as a delay in seconds, so the wait is at
		// most one second.
		float sec = Application.GetStreamProgressForLevel(string.Empty + loading.levelname);
		// A new coroutine starts on every frame, and the earliest one to finish triggers the load.
		base.StartCoroutine(waittoload(sec));
	}

	private System.Collections.IEnumerator waittoload(float sec)
	{
		yield return new WaitForSeconds(sec);
		Application.LoadLevel("Level" + Menu.Levelnumber);
	}
}
