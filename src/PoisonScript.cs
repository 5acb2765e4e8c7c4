using UnityEngine;

public class PoisonScript : MonoBehaviour
{
    public float MaxStacks; //Max multiplier of damage the player will take
    public float NumberOfStacks; //Amount of poison the player has, default is 0
    public int PoisonTimerTotal; //How long a player can be poisoned before it dies off
    public int DamageTickTotal; //How often the player will take damage
    public float PoisonDamage = 0.03f; //Damage each tick

    private int PoisonTimer;
    private int DamageTick;

    // Use this for initialization
    void Start()
    {
        // Start overwrites the public fields, so values set in the Inspector are lost.
        MaxStacks = 3.0f;
        NumberOfStacks = 1.0f;
        PoisonTimerTotal = 180;
        DamageTickTotal = 20;
        PoisonTimer = 0;
        DamageTick = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Timers count frames, not seconds. 180 frames is 3 seconds at 60 fps, with a tick every
        // 20 frames.
        if (PoisonTimer <= PoisonTimerTotal)
        {
            if (NumberOfStacks >= MaxStacks)
            {
                NumberOfStacks = MaxStacks;
            }
            DamageTick++;
            if (DamageTick == DamageTickTotal)
            {
                // Damage per tick is PoisonDamage times stacks, from 0.03 up to 0.09 when the
                // stack cap of 3 is reached.
                gameObject.GetComponent<HealthManager>().TakeDamage(PoisonDamage * NumberOfStacks);
                DamageTick = 0;
            }

        }
        else // After timer is over the script will end for the player
        {
            Destroy(gameObject.GetComponent<PoisonScript>());
        }
        PoisonTimer++;
    }

}
