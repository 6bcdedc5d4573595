using UnityEngine;

public class AllMovingObjects : MonoBehaviour
{
    public GameObject helicopter;
	/// <summary>
	/// Static handle to the instance whose Start ran most recently.
	/// </summary>
	public static AllMovingObjects mee;
    // Use this for initialization
    void Start()
    {
		mee = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
