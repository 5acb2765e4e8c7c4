/*
 * Marks the player as GodKing on start, and sets invincibility every frame so it holds for
 * InvincTimer seconds (0.5 by default) after each TempInvinc call.
 */
using UnityEngine;

public class GodKing : MonoBehaviour
{

	public float InvincTimer =.5f;
	float CurrentTimer;
	
	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<HealthManager>().SetGodKing(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		CurrentTimer-=Time.deltaTime;
		if (CurrentTimer >0)
		{
			gameObject.GetComponent<HealthManager>().SetInvinc(true);
		}
		else
		{
			gameObject.GetComponent<HealthManager>().SetInvinc(false);
		}
		
	}
	
	public void TempInvinc()
	{
		CurrentTimer = InvincTimer;
	}
}
