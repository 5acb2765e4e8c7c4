/*
 * Runs a smoke ability with a cooldown on the object that carries the WeaponManager. UseAbility
 * starts the cooldown and turns on trailing. Update counts the cooldown down and creates a smoke
 * emitter behind the child named Back on the first trailing frame. It stops that emitter after
 * trailTimeDone seconds. Each frame it also reports progress to WeaponManager as CurAbilityTime
 * out of MaxAbilityTime.
 */
using UnityEngine;

public class Smokes : MonoBehaviour
{
    private bool AbilityReady = true;
	GameObject PS;
	GameObject psystem;
    public float AbilityTimer;
    public float trailTimeDone = 7.5f;
    float CoolDownTime = 20f;
    float trailTimer;
    bool startTrailing;
    GameObject backPosition;
    /// <summary>
    /// Makes sure each use of the ability creates only one emitter. It is reset when trailing ends.
    /// </summary>
    bool runOnce = true;
    bool FirstUpdate = true;
    WeaponManager WM;

    void Start()
    {
        psystem = Resources.Load<GameObject>("Smoke2");
        Transform[] childs = gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childs.Length; i++)
        {
            // The loop does not stop at the first match, so if several children are named Back,
            // the last one is used.
            if (childs[i].name == "Back")
            {
                backPosition = childs[i].gameObject;
            }
        }
        WM = gameObject.GetComponent<WeaponManager>();
    }

    void Update()
    {
        if (FirstUpdate)
        {
            FirstUpdate = false;
            WM.MaxAbilityTime = CoolDownTime;
        }
        if (AbilityTimer > 0)
        {
            AbilityTimer -= Time.deltaTime;
        }
        // The ability becomes ready when less than 0.1 seconds of cooldown is left, slightly
        // before the timer reaches 0.
        if (AbilityTimer < .1)
        {
            AbilityReady = true;
        }
        if (startTrailing)
        {
            trailTimer += Time.deltaTime;
            if (runOnce)
            {
                CreatePS();
                runOnce = false;
            }

            if (trailTimer > trailTimeDone)
            {
                trailTimer = 0;
                startTrailing = false;
                runOnce = true;
                // The emitter is stopped but not destroyed. The next use creates a new one.
                PS.particleSystem.Stop();
            }
        }
        if (AbilityTimer < 0.0f)
        {
            AbilityTimer = 0.0f;
        }
        // Five seconds after a use, AbilityTimer is 15, so CurAbilityTime is 5 of 20. It reaches
        // 20 when the timer is clamped to 0.
        WM.CurAbilityTime = CoolDownTime - AbilityTimer;
    }
	
	void CreatePS()
	{
		// The emitter is placed 2 units behind Back, along this object's backward direction, and
		// then follows Back as its child.
		PS = Instantiate(psystem, backPosition.transform.position + transform.forward * -2.0f, Quaternion.identity) as GameObject;
        PS.transform.parent = backPosition.transform;
	}

    void OnDestroy()
    {
		
    }

	void UseAbility()
	{
		if(AbilityReady)
		{
			AbilityReady = false;
			AbilityTimer = CoolDownTime;
            startTrailing = true;
		}
	}
}
