/*
 * Gives a bullet an explosion with a particle burst on impact and an explosion object when it is
 * destroyed. Start finds the ExplosionManager object, loads both emitter prefabs, and either
 * creates one child emitter for the bullet or reuses an existing one. BaseBullet's HaveExplosionPS
 * flag records which of these happened. Each collision moves that emitter to the bullet, fires a
 * full burst and asks ExplosionSFXManager to play its sound. OnDestroy spawns the explosion
 * prefab, scaled by ExplosionRadius and tagged with the bullet's owner, then destroys the emitter.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class ExplodingBullet : MonoBehaviour
{
    GameObject Explosion;
    GameObject BulletPS;
    ParticleSystem PS;
    GameObject ExplosionManager;
    
    public float ExplosionLifetime = 0.75f;
    public float ExplosionRadius = 5;

    public float ExplosionTimer = 0.5f;
    public float ExplosionTime = 0.5f;

    /// <summary>
    /// Cleared by OnApplicationQuit, so that objects destroyed during shutdown do not spawn
    /// explosions or play effects.
    /// </summary>
    bool GameRunning = true;
    // Use this for initialization
    void Start()
    {
        ExplosionManager = GameObject.Find("ExplosionManager");
        Explosion = Resources.Load<GameObject>("ExplodeEmitter");

        BulletPS = Resources.Load<GameObject>("ExplodeEmitterBouncy");

        //spawns explosions
        if (gameObject.GetComponent<BaseBullet>().HaveExplosionPS == false)
        {
            GameObject PS1 = Instantiate(BulletPS, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			PS1.transform.localScale = new Vector3(ExplosionRadius, ExplosionRadius, ExplosionRadius);
            PS1.GetComponent<PlayerWhoFired>().Player = gameObject.GetComponent<BaseBullet>().Owner;
            // The emitter is parented to the bullet, so it travels with it until OnDestroy removes
            // it.
            PS1.transform.parent = gameObject.transform;
            PS = PS1.particleSystem;
            gameObject.GetComponent<BaseBullet>().HaveExplosionPS = true;
        }
		else
		{
            // When the flag is already set, the first ParticleSystem in this object or its
            // children is taken as the emitter. Indexing [0] needs at least one to exist.
            PS = gameObject.GetComponentsInChildren<ParticleSystem>()[0];
		}
            
    }

    // Update is called once per frame
    void Update()
    {
        ExplosionTimer = ExplosionTimer - Time.deltaTime;

    }

    void OnApplicationQuit()
    {
        GameRunning = false;
    }
    
    void OnCollisionEnter(Collision collisionInfo)
    {

        //explode
        if (GameRunning)
        {
            PS.gameObject.transform.position = gameObject.transform.position;
            // Emits maxParticles in a single burst, so every hit produces a full-size explosion
            // effect.
            PS.Emit(PS.maxParticles);
            ExplosionManager.GetComponent<ExplosionSFXManager>().PlayExplosionSFX();
        }
    }

    void OnDestroy()
    {
        // No explosion is spawned while the game is quitting, switching to the win screen or
        // returning to the build screen.
        if (GameRunning && !RoundTimer.SwitchingToWinScreen && !PauseManager.ReturningToBuildABot)
        {
            GameObject ExplosionObject = Instantiate(Explosion, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            ExplosionObject.GetComponent<PlayerWhoFired>().Player = gameObject.GetComponent<BaseBullet>().Owner;
            ExplosionObject.transform.localScale = new Vector3(ExplosionRadius, ExplosionRadius, ExplosionRadius);
        }
        
        //get rid of particle system
        if (PS != null && PS.gameObject != null)
        {
            Destroy(PS.gameObject);
        }
    }
}
