/*
 * Makes an enemy hit by the bullet spin. On layers 25 to 28, excluding the shooter's own layer,
 * the target gets a SpinPlayerRotateScript, or its existing one is enabled again. The script's
 * timer is set to TimeReset, and it receives the collision and the start flag.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class SpinPlayer : MonoBehaviour
{
    public float TimeReset;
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
            if (col.gameObject.GetComponent<SpinPlayerRotateScript>() == null)
            {
                col.gameObject.AddComponent("SpinPlayerRotateScript");
            }
            else
            {
                col.gameObject.GetComponent<SpinPlayerRotateScript>().enabled = true;
            }
            // The rotate script counts Timer up until it passes 0.5, so a TimeReset of 0 spins for
            // about 0.5 seconds and 0.2 for about 0.3. A value of 0.5 or more stops the spin on
            // the first frame. Hitting a spinning target again restarts its timer.
            col.gameObject.GetComponent<SpinPlayerRotateScript>().Timer = TimeReset;
            col.gameObject.GetComponent<SpinPlayerRotateScript>().playerCollidedWith = col;
            col.gameObject.GetComponent<SpinPlayerRotateScript>().startRotating = true;
        }
    }
}
