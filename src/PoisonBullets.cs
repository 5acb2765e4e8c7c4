/*
 * Poisons an enemy that the bullet hits and leaves poison pools on layer 10. The same script also
 * handles the pools. A spawned pool is renamed PoisonPool, and Update counts frames on it and
 * destroys it after the lifetime. The trigger callbacks add a PoisonScript to bodies on layers 25
 * to 28, or increase its stack count if one is already there.
 */
using UnityEngine;

public class PoisonBullets : MonoBehaviour
{
    /// <summary>
    /// Start sets this to 240, replacing any value from the inspector.
    /// </summary>
    public int PoolLifetime;
    int TickCount;
    int TickTotal;
    /// <summary>
    /// Counts Update calls, so a pool's life depends on the frame rate rather than on seconds.
    /// </summary>
    int PoolTimer;
    GameObject PoisonPool;
    bool GameRunning = true;

    // Use this for initialization
    void Start()
    {
        PoisonPool = Resources.Load<GameObject>("PoisonPool");
        PoolLifetime = 240;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.name == "PoisonPool")
        {
            // PoolTimer rises from 0 to 241 and is destroyed on the next Update, so a pool lasts
            // about 242 frames.
            if (PoolTimer <= PoolLifetime)
            {
                PoolTimer += 1;
            }
            else
            {
                Destroy(gameObject);
            }
        }


    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == gameObject.GetComponent<BaseBullet>().Owner.layer)
        { return; }

        if (other.gameObject.layer == 25 || other.gameObject.layer == 26 ||
            other.gameObject.layer == 27 || other.gameObject.layer == 28)
        {
            if (other.gameObject.GetComponent<PoisonScript>() == null)
            {
                other.gameObject.AddComponent("PoisonScript");
            }
        }

        if (other.gameObject.layer == 10 && GameRunning)
        {
            GameObject PS = Instantiate(PoisonPool, gameObject.transform.position, PoisonPool.transform.rotation) as GameObject;
            PS.name = "PoisonPool";
        }
    }

    void OnTriggerEnter(Collider other)
    {

        // The object that owns the attached rigidbody is checked, so a child collider counts as
        // its body.
        if (other.attachedRigidbody.gameObject.layer == 25 || other.attachedRigidbody.gameObject.layer == 26 ||
            other.attachedRigidbody.gameObject.layer == 27 || other.attachedRigidbody.gameObject.layer == 28)
        {
            if (other.attachedRigidbody.gameObject.GetComponent<PoisonScript>() == null)
            {
                other.attachedRigidbody.gameObject.AddComponent("PoisonScript");
            }
            else
            {
                // A body that enters while it already has the script gains one stack.
                other.attachedRigidbody.gameObject.GetComponent<PoisonScript>().NumberOfStacks += 1;
            }

        }
    }

    /// <summary>
    /// OnTriggerStay runs on every physics step while the body stays inside, so it adds one stack
    /// per step. A second spent in the trigger can add many stacks.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.attachedRigidbody.gameObject.layer == 25 || other.attachedRigidbody.gameObject.layer == 26 ||
            other.attachedRigidbody.gameObject.layer == 27 || other.attachedRigidbody.gameObject.layer == 28)
        {
            if (other.attachedRigidbody.gameObject.GetComponent<PoisonScript>() == null)
            {
                other.attachedRigidbody.gameObject.AddComponent("PoisonScript");
            }
            else
            {
                other.attachedRigidbody.gameObject.GetComponent<PoisonScript>().NumberOfStacks += 1;
            }

        }
    }

}
