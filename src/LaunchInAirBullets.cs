/*
 * Attaches one LaunchScript component to any object hit on layers 25 to 28. No check against the
 * owner's layer is made here, and a target that already has the component gets no second one.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class LaunchInAirBullets : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == 25 || other.gameObject.layer == 26 ||
            other.gameObject.layer == 27 || other.gameObject.layer == 28)
        {
            if (other.gameObject.GetComponent<LaunchScript>() == null)
            {
                other.gameObject.AddComponent("LaunchScript");
            }

        }
    }
}
