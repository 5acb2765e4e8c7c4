/*
 * Makes an enemy that a bullet hits bigger. A hit on layers 25 to 28, excluding the shooter's own
 * layer, adds 1 to each axis of the target's scale and attaches one ShrinkScript.
 */
using UnityEngine;

public class GrowBullet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer == gameObject.GetComponent<BaseBullet>().Owner.layer)
        { return; }

        if (col.gameObject.layer == 25 || col.gameObject.layer == 26 ||
            col.gameObject.layer == 27 || col.gameObject.layer == 28)
        {
            // The size is only checked before growing. A scale of 1 grows to 2 and then 3 and
            // stops there, but a scale of 2.5 becomes 3.5.
            if (col.gameObject.GetComponent<Transform>().localScale.x < 3.0f)//max size
            {
                col.gameObject.GetComponent<Transform>().localScale += new Vector3(1.0f, 1.0f, 1.0f);

                if (col.gameObject.GetComponent<ShrinkScript>() == null)
                {
                    col.gameObject.AddComponent("ShrinkScript");
                }
            }
        }
    }
}
