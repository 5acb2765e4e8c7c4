/*
 * Attaches one InverseSupport component to any body that the bullet hits on the layers named
 * P1Body to P4Body. No check against the owner's layer is made, and a target that already has the
 * component is left as it is.
 */
using UnityEngine;

public class InverseControlls : MonoBehaviour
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
        if (LayerMask.LayerToName(other.gameObject.layer) == "P1Body" || LayerMask.LayerToName(other.gameObject.layer) == "P2Body" ||
            LayerMask.LayerToName(other.gameObject.layer) == "P3Body" || LayerMask.LayerToName(other.gameObject.layer) == "P4Body")
        {
            if (other.gameObject.GetComponent<InverseSupport>() == null)
            {
                other.gameObject.AddComponent("InverseSupport");
            }
        }
    }
}
