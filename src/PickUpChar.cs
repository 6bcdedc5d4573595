/*
 * A character waits timeToMove seconds, then walks toward a scene object found by the name in
 * DestinationObj and plays the animation picked by the static anim string. On touching that object
 * it destroys itself, and while not moving toward it, a shared static flag can send it toward
 * finalDest instead.
 */
using UnityEngine;

public class PickUpChar : MonoBehaviour 
{
	public bool canMove;
	public static bool canMoveOn; 
	public float movementSpeed = 2.5f;
	public float rotationSpeed = 45f;
	public GameObject destination;
	public GameObject finalDest;
	private GameObject carInstance;
	private GameObject secondTarget;
	public string DestinationObj;
	public float timeToMove;
	public static string anim = "static";
	
	void Start(){
		canMove = false;

		destination = GameObject.Find(DestinationObj);
		carInstance = GameObject.Find("car_anim");
		// Invoke finds the method by its string name, so this text must match MoveCharecter
		// exactly.
		Invoke("MoveCharecter",timeToMove);
	}

	void MoveCharecter()
	{
		canMove=true;
		// anim is static, so this value is shared with every instance that later calls changeAnim.
		anim = "Z_SUIT2";
		changeAnim();
	}

	void OnTriggerEnter(Collider charCol)
	{
		// The match is by object name, so any collider whose object has that name ends the walk.
		if(charCol.gameObject.name == DestinationObj)
		{
			canMove = false;
			Destroy(this.gameObject);
		}
	}
	void Update () 
	{
		// canMove takes priority, so the static canMoveOn only acts on instances not already
		// heading to destination.
		if(canMove)
		{

		this.transform.LookAt(destination.transform);
		this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;
		this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Quaternion.LookRotation(destination.transform.position - this.transform.position), rotationSpeed * Time.deltaTime);
		
		}

		else if(canMoveOn)
		{
			this.transform.LookAt(finalDest.transform);
			this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;
			this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Quaternion.LookRotation(finalDest.transform.position - this.transform.position), rotationSpeed * Time.deltaTime);
		}
	}
	
	public void changeAnim () {
		// Any other value, including the initial "static", plays nothing.
		switch (anim) {
			case "Z_SUIT2": 
				GetComponent<Animation>().Play("Z_SUIT2");
				break;
			case "walk": 
				GetComponent<Animation>().Play("walk1");
				break;
			case "doorOpen": 
				GetComponent<Animation>().Play("walk2");
				break;
				}
		}
}
