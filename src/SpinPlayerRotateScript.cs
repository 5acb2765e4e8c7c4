/*
 * Keeps the hit player spinning for a short time. While startRotating is set, each frame it sets
 * Spin on the first JoystickLook found under the collided object. Once Timer passes TimeUntilStop,
 * it clears Spin and startRotating and disables itself, and SpinPlayer enables it again on the
 * next hit.
 */
using UnityEngine;

public class SpinPlayerRotateScript : MonoBehaviour
{
    public bool startRotating;
    public Collision playerCollidedWith;
    public float Timer;
    public float TimeUntilStop = .5f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Timer counts up on every frame while the script is enabled, even when it is not
        // rotating.
        Timer += Time.deltaTime;
        if (startRotating)
        {
            // Indexing [0] needs a JoystickLook on the collided object or one of its children.
            JoystickLook JL = playerCollidedWith.gameObject.GetComponentsInChildren<JoystickLook>()[0];
            JL.Spin = true;

            if (Timer > TimeUntilStop)
            {
                startRotating = false;
                JL.Spin = false;
                this.GetComponent<SpinPlayerRotateScript>().enabled = false;
            }
        }
    }
}
