/*
 * Declares four power-up categories as an enum nested in a component class.
 */
using UnityEngine;

public class PowerUpEnums : MonoBehaviour
{
    public enum PowerUpType
    {
        Attack,
        Defense,
        Support,
        Movement,
    }
}
