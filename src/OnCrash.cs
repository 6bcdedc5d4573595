using UnityEngine;

/// <summary>
/// Sends MessageWhat to the object named messageTo, once in Start and again on every trigger entry.
/// </summary>
public class OnCrash : MonoBehaviour
{
    public string messageTo, MessageWhat;

    // Use this for initialization
    void Start()
    {
        GameObject.Find(messageTo).SendMessage(MessageWhat);
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider collision)
    {
        // Find returns null if no object has that name, so messageTo must name an object in the
        // scene.
        GameObject.Find(messageTo).SendMessage(MessageWhat);
       
    }
}
