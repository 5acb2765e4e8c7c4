/*
 * Makes a bullet circle the player who fired it. Start finds that player by name from the owner's
 * PlayerNum and sets their starting bullet velocity to 500.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class BulletSwirl : MonoBehaviour{
    public GameObject Player;

	void Start () {

        int Playernum = gameObject.GetComponent<BaseBullet>().Owner.GetComponent<PlayerNumber>().PlayerNum;

        if (Playernum == 1)
        {
            Player = GameObject.Find("Player1");
        }
        if (Playernum == 2)
        {
            Player = GameObject.Find("Player2");
        }
        if (Playernum == 3)
        {
            Player = GameObject.Find("Player3");
        }
        if (Playernum == 4)
        {
            Player = GameObject.Find("Player4");
        }

        Player.GetComponent<WeaponManager>().BulletData.StartingVelocity = 500;
	}

	void Update () {
        // RotateAround takes degrees, so this spins the bullet about the world up axis at 1000
        // degrees per second, nearly three turns.
        gameObject.transform.RotateAround(Player.transform.position, Vector3.up, 1000 * Time.deltaTime);
	}

}
