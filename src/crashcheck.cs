/*
 * Handles the train's collisions and trigger zones. Hits on obstacles, objects named Dead, or the
 * Crash and Traincrash tags spawn a two-second explosion and report the crash to Leveltarget and
 * Audiomanager through the shared static iscrashed flag; Traincrash objects are also thrown by
 * physics. Triggers show tutorial hints that fade in UI and then pause or slow time, set the speed
 * limit, and pay horn XP saved in PlayerPrefs.
 */
using System;
using UnityEngine;

public class crashcheck : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance and cleared again in Start, so only one crash is reported until the
	/// next scene start.
	/// </summary>
	public static bool iscrashed;

	private void Start()
	{
		crashcheck.iscrashed = false;
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Obstacle" || col.gameObject.name == "Dead")
		{
			// Only the first crash runs Checkcrash and the sounds, while the explosion below still
			// spawns on every such collision.
			if (!crashcheck.iscrashed)
			{
				crashcheck.iscrashed = true;
				Leveltarget.mee.Checkcrash();
				Audiomanager.mee.Crashsound();
				Audiomanager.mee.Stopsound();
			}
			// The explosion is placed 5 units behind the train on z.
			Vector3 position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 5f);
            GameObject explosion = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Explosion") as GameObject, position, Quaternion.identity);
			UnityEngine.Object.Destroy(explosion, 2f);
			print("Crshhhhhhhhhhhhh");
		}
        if (col.gameObject.tag == "Crash" || col.gameObject.tag == "Traincrash")
        {
            GameObject explosion = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Explosion") as GameObject, col.gameObject.transform.position, Quaternion.identity);
            UnityEngine.Object.Destroy(explosion, 2f);

            if (!crashcheck.iscrashed)
            {
                crashcheck.iscrashed = true;
                Leveltarget.mee.Checkcrash();
                Audiomanager.mee.Crashsound();
                Audiomanager.mee.Stopsound();
            }

            if (col.gameObject.tag == "Traincrash")
            {
                // The struck car moves to layer 8 and gets a Rigidbody if it lacks one, with 0.1
                // mass so the force of 30 with upward modifier 5 throws it.
                col.gameObject.layer = 8;
                if (!col.gameObject.GetComponent<Rigidbody>())
                {
                    col.gameObject.AddComponent<Rigidbody>();
                }
                col.gameObject.GetComponent<Rigidbody>().mass = 0.1f;
                col.gameObject.GetComponent<Rigidbody>().AddExplosionForce(30f, col.gameObject.transform.position, 100f, 5f);
                col.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
            }
        }
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Helptrigger")
		{
			// Each hint trigger deactivates itself so it fires once; Pauseit1 then drops time to
			// 0.05 after 1 second, slow motion rather than a stop.
			col.gameObject.SetActive(false);
			iTween.MoveTo(GameObject.Find("Turntrack"), iTween.Hash("x", 0.25, "time", 0.01, "delay", 0.01, "easeType", "easeOutExpo"));
			iTween.FadeTo(GameObject.Find("Turntrack"), iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5, "easeType", "easeOutExpo"));
			base.Invoke("Pauseit1", 1f);
			tweentexture1.mee.tweenagain();
		}

		if(col.gameObject.name =="SpeedLimit")
		{
			// Copies this zone's Limit into the static Leveltarget.SpeedLimit, so the latest zone
			// entered sets it.
			Leveltarget.SpeedLimit = col.GetComponent<SpeedLimit>().Limit;
		}

		if (col.gameObject.name == "Traintrigger")
		{
			col.gameObject.SetActive(false);
			iTween.FadeTo(GameObject.Find("Traintrack"), iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5, "easeType", "easeOutExpo"));
			base.Invoke("Pauseit", 1f);
		}

		if (col.gameObject.name == "HornTrigger")
		{
			col.gameObject.SetActive(false);
			iTween.FadeTo(GameObject.Find("HornText"), iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5, "easeType", "easeOutExpo"));

            GameObject.Find("HornText").GetComponent<GUITexture>().enabled = true;

			base.Invoke("Pauseit", 1f);
		}

		if (col.gameObject.name == "SignalBonus")
		{
        }
		// Entering with the horn already on adds 250 to the XPoints pref; the zone is then
		// deactivated, which ends its trigger calls.
		if(col.gameObject.name == "HornZone" && Leveltarget.HornOn)
		{
                GameObject popup = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("XPPopUp")) as GameObject;
                popup.GetComponent<GUIText>().text = "XP +250";
                popup.GetComponent<GUIText>().color = Color.green;
                iTween.MoveTo(popup, iTween.Hash("y", 0.65, "time", 0.5, "delay", 0.1, "easeType", "linear"));
                UnityEngine.Object.Destroy(popup, 0.6f);

                col.gameObject.SetActive(false);
                PlayerPrefs.SetInt("XPoints", PlayerPrefs.GetInt("XPoints") + 250);
				print("added xp 250");
				}


		if (col.gameObject.name == "Braketrigger")
		{
			col.gameObject.SetActive(false);
			iTween.MoveTo(GameObject.Find("Brake"), iTween.Hash("x", 0.3, "time", 0.01, "delay", 0.01, "easeType", "easeOutExpo"));
			iTween.FadeTo(GameObject.Find("Brake"), iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5, "easeType", "easeOutExpo"));
			base.Invoke("Pauseit", 1f);
		}		

		// Obstacle triggers call Checkcrash directly, without touching iscrashed or playing
		// sounds.
		if (col.gameObject.tag == "Obstacle")
		{
			Leveltarget.mee.Checkcrash();
		}
	}

	private void OnTriggerStay(Collider col)
	{
		// Covers sounding the horn after the train is already inside the zone; disabling it first
		// keeps the reward from repeating on the next physics step.
		if(col.gameObject.name == "HornZone" && Leveltarget.HornOn)
		{
            col.gameObject.SetActive(false);

            GameObject popup = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("XPPopUp")) as GameObject;
            popup.GetComponent<GUIText>().text = "XP +250";
            popup.GetComponent<GUIText>().color = Color.green;
            iTween.MoveTo(popup, iTween.Hash("y", 0.65, "time", 0.5, "delay", 0.1, "easeType", "linear"));
            UnityEngine.Object.Destroy(popup, 0.6f);

            PlayerPrefs.SetInt("XPoints", PlayerPrefs.GetInt("XPoints") + 250);
            print("added xp 250");
        }
     }

	private void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "HornZone")
		{
		}
	}

	private void Pauseit1()
	{
		Time.timeScale = 0.05f;
	}

	private void Pauseit()
	{
		print("cahanged time scale");
		// A timeScale of 0 freezes physics and scaled time until other code sets it again.
		Time.timeScale = 0f;
	}
}
