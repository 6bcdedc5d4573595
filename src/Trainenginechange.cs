using UnityEngine;

public class Trainenginechange : MonoBehaviour {

	/// <summary>
	/// Select's texture when the train is unlocked; Menu plays only while it is named "Unlock".
	/// </summary>
	public Texture Unlock;
	public Texture Locked;
	public Texture Buy;

	/// <summary>
	/// The children are the engines of trains 1 to 5; only Menu.Trainnumber's shows.
	/// </summary>
	public void changeengine () {
		int i = 0;
		foreach (Transform engine in transform) {
			i++;
			engine.gameObject.SetActive (i == Menu.Trainnumber);
		}
		string[] keys = { gameEnum.Train1unlocked, gameEnum.Train2unlocked, gameEnum.Train3unlocked, gameEnum.Train4unlocked, gameEnum.Train5unlocked };
		bool unlocked = PlayerPrefs.GetString (keys[Menu.Trainnumber - 1]) == "true";
		GameObject.Find ("Select").GetComponent<GUITexture> ().texture = unlocked ? Unlock : Locked;
		GameObject.Find ("Upgradebuy").GetComponent<GUITexture> ().texture = unlocked ? null : Buy;
	}
}
