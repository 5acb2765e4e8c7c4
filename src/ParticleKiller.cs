/*
 * Destroys its object once its ParticleSystem is no longer alive.
 */
using UnityEngine;

public class ParticleKiller : MonoBehaviour {

	void Start () {
	}

	void Update () {
        if (!gameObject.GetComponent<ParticleSystem>().IsAlive())
        {
            Destroy(gameObject);
        }

	}
}
