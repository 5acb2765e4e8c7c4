using UnityEngine;

public class PierceBullet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Changes the global collision matrix, so every object on this layer ignores the Wall
        // layer, not just this bullet.
        Physics.IgnoreLayerCollision(gameObject.layer, LayerMask.NameToLayer("Wall"));
    }
}
