/*
 * Registers its game object in the RespawnHolder's RespawnPoints list once, on its first Update,
 * and clears RecentlyUsed about three seconds after something sets it.
 */
using UnityEngine;

public class RespawnObject : MonoBehaviour
{
    private bool FirstTime = false;
    public bool RecentlyUsed = false;

    private float Timer = 3;
    void Start() 
    {

    }

    void Update()
    {
        if(RecentlyUsed)
        {
            Timer -= Time.deltaTime;

            if(Timer < 0)
            {
                RecentlyUsed = false;
                Timer = 3;
            }
        }
        if (!FirstTime)
        {
            GameObject.Find("RespawnHolder").GetComponent<RespawnPoints>().Points.Add(this.gameObject);
            FirstTime = true;
        }
    }
}
