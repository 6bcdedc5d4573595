/*
 * While this object overlaps a trigger named Backcheck1, Backcheck2 or Backcheck3, sets
 * Move.isbackcheck and stores that trigger's name. Exit clears both.
 */
using UnityEngine;

public class Backcheck : MonoBehaviour {
	
	
	public static string Backname;
	
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Backcheck1" || col.gameObject.name == "Backcheck2" || col.gameObject.name == "Backcheck3") 
		{
			Move.isbackcheck=true;
			Backname = col.gameObject.name;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name == "Backcheck1" || col.gameObject.name == "Backcheck2" || col.gameObject.name == "Backcheck3") 
		{
			Move.isbackcheck=false;
			Backname = string.Empty;
		}
	}	
	
}
