using UnityEngine;

/// <summary>
/// Holds a robot's size flags and gun objects. Nothing here keeps the three flags exclusive.
/// </summary>
public class BodyType : MonoBehaviour {

    public bool Big;
    public bool Medium;
    public bool Small;

    public GameObject LeftGun;
    public GameObject RightGun;
    
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
