/*
 * Pushes an enemy that the bullet hits. On layers 25 to 28, excluding the shooter's own layer, the
 * force is half the bullet's velocity, so a velocity of (0, 0, 40) gives a force of (0, 0, 20).
 */
using UnityEngine;

public class HighImpactBullet : MonoBehaviour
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
        if (other.gameObject.layer == gameObject.GetComponent<BaseBullet>().Owner.layer)
        { return; }

        if (other.gameObject.layer == 25 || other.gameObject.layer == 26 ||
            other.gameObject.layer == 27 || other.gameObject.layer == 28)
        {
            other.gameObject.rigidbody.AddForce(gameObject.rigidbody.velocity * 0.5f);
        }
    }
}
