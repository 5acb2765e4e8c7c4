/*
 * Links one player, chosen by PlayerToFind from 1 to 4, to this object on the first Update: the
 * player's HealthManager gets this object as RespawnObj, and the player is moved here once; other
 * values find nothing.
 */
using UnityEngine;

public class PlayerRespawn : MonoBehaviour
{
	public int PlayerToFind;
	bool Lock = false;

	GameObject Player;
	bool KillCam = false;

	Vector3 DeadPos;
	float timer; 

	bool firstSpawn = false;

	void Start()
	{
	}
	
	void Update()
	{
		if (!Lock)
		{
			Lock = true;


			if (PlayerToFind == 1)
			{
				Player = GameObject.Find("Player1");
			}
			else if (PlayerToFind == 2)
			{
				Player = GameObject.Find("Player2");
			}
			else if (PlayerToFind == 3)
			{
				Player = GameObject.Find("Player3");
			}
			else if (PlayerToFind == 4)
			{
				Player = GameObject.Find("Player4");
			}

			if (Player != null) 
			{
				Player.GetComponent<HealthManager>().RespawnObj = gameObject;


				if (!firstSpawn)
				{
					Player.transform.position = transform.position;
					firstSpawn = true;
				}
			}
		}

	}
}
