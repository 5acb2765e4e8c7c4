using UnityEngine;

[DisallowMultipleComponent]
public class FireDmg : MonoBehaviour
{
    float BurningDmg = 0.07f;
    float FireTimer = 3;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Needs at least two entries. Element 1 burns for 3 seconds at 0.07, and element 0 is handed
    /// to Burn as its source.
    /// </summary>
    public void AssignPoints(GameObject[] Players)
    {
        {
            Players[1].GetComponent<HealthManager>().Burn(Players[0], FireTimer, BurningDmg);
        }
    }

}
