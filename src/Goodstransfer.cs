/*
 * Tweens one of up to three scene objects named Goodstransfer1 to Goodstransfer3 to its preset
 * position, chosen by the static Move.finishcount, each time Moveposition is called. Start must
 * run first, since it publishes this instance as mee and caches the objects.
 */
using UnityEngine;

public class Goodstransfer : MonoBehaviour {
	public float Delaytime;
	public float Tweentime;
	public Vector3 Movepos1;
	public Vector3 Movepos2;
	public Vector3 Movepos3;
	public static Goodstransfer mee;
	
	GameObject Goodsobj1;
	GameObject Goodsobj2;
	GameObject Goodsobj3;
	
	// Use this for initialization
	void Start () {
		mee = this;
		
		// Find runs twice per name, and a missing object keeps its field null so that Createbogie
		// skips it.
		if (GameObject.Find("Goodstransfer1") != null)
		{
			Goodsobj1 = GameObject.Find("Goodstransfer1");
		}
		
		if (GameObject.Find("Goodstransfer2") != null)
		{
			Goodsobj2 = GameObject.Find("Goodstransfer2");
		}
		
		if (GameObject.Find("Goodstransfer3") != null)
		{
			Goodsobj3 = GameObject.Find("Goodstransfer3");
		}
	}
	
	/// <summary>
	/// Does nothing while inactive. Otherwise it always asks Checkemptybodies.Mee to create an
	/// empty, then moves goods only when finishcount is 1, 2 or 3.
	/// </summary>
	public void Moveposition()
	{
		if (this.gameObject.activeInHierarchy == true)
		{
			
			Checkemptybodies.Mee.Createempty();
			print("compare : "+Move.finishcount);			
			
			if (Move.finishcount == 1)
			{
				Createbogie(1);
				print("no of times in Goods move finish" + Move.finishcount);
			}
			
			
			else if (Move.finishcount == 2)
			{
				Createbogie(2);
				print("no of times in Goods move finish" + Move.finishcount);
			}
			
			else if (Move.finishcount == 3)
			{
				Createbogie(3);
				print("no of times in Goods move finish" + Move.finishcount);
			}
			
		}
	}
	
	void Createbogie(int Number){
		// Stop N moves the goods object GoodstransferN to MoveposN.
		GameObject goods = Number == 1 ? Goodsobj1 : Number == 2 ? Goodsobj2 : Goodsobj3;
		Vector3 pos = Number == 1 ? Movepos1 : Number == 2 ? Movepos2 : Movepos3;
		if (goods != null)
		{
			iTween.MoveTo(goods, iTween.Hash("position", pos, "time", Tweentime, "delay", Delaytime));
		}
	}
	
	
}
