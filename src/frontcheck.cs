/*
 * Judges where the train stops at stations. Entering a Frontcheck zone sets Move.isfrontcheck,
 * stores the zone name in the static Frontname, shows every object in allChars and schedules
 * Checkfinish 3.25 seconds later; leaving the zone clears the flag and the name. Border zones and
 * a wrong station report a crash to Leveltarget.
 */
using System.Collections;
using UnityEngine;

public class frontcheck : MonoBehaviour
{
	public static string Frontname;

	public static string crashname;

	public GameObject[] allChars;

	private int count;

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Frontcheck1" || col.gameObject.name == "Frontcheck2" || col.gameObject.name == "Frontcheck3")
		{
			Move.isfrontcheck = true;
			frontcheck.Frontname = col.gameObject.name;
			base.Invoke("Checkfinish", 3.25f);
			print("name of " + frontcheck.Frontname);
			int i = 0;
			while (i < this.allChars.Length)
			{
				this.allChars[i].SetActive(true);
				i++;
			}
		}
		if (col.gameObject.name == "Frontborder1" || col.gameObject.name == "Frontborder2" || col.gameObject.name == "Frontborder3")
		{
            // Stores which of the three borders was hit in the static crashname.
            Move.iscrashed = true;
            frontcheck.crashname = col.gameObject.name;
			Leveltarget.mee.Checkcrash();
		}
		if (col.gameObject.name == "WrongStation")
		{
			Leveltarget.FailType = 2;

			Leveltarget.mee.Checkcrash();
		}
	}

	private IEnumerator waitforlevelfail()
	{
		yield return new WaitForSeconds(0f);
		GameObject.Find("Levelfail").SetActive(true);
	}

	private IEnumerator waitforbordercheck()
	{
		// Substring(10) drops "Frontcheck", so "Frontcheck2" selects "Frontborder2". It is taken
		// before the wait, as the train may leave the front check within it.
		string station = frontcheck.Frontname.Substring(10);
		yield return new WaitForSeconds(3f);
		GameObject.Find("Frontborder" + station).gameObject.SetActive(false);
		this.count = 0;
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name == "Frontcheck1" || col.gameObject.name == "Frontcheck2" || col.gameObject.name == "Frontcheck3")
		{
			Move.isfrontcheck = false;
			frontcheck.Frontname = "";
		}
	}


	private void Checkfinish()
	{
        Debug.Log("RFinish"+Move.finishcount);
        // Runs 3.25 seconds after a check zone is entered: a nonzero Move.finishcount completes
        // the level, while zero marks the train as crashed instead.
        if (Move.finishcount != 0)
		{
			Leveltarget.mee.Checklevelcomplete();
			print("move finishcount" + Move.finishcount);
		}
		else
		{
            Move.iscrashed = true;
			print("move iscrashed" + Move.iscrashed);
		}
	}
}
