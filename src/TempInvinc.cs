using UnityEngine;

public class TempInvinc : MonoBehaviour
{
	/// <summary>
	/// Seconds of protection after the component is added; 1 second by default.
	/// </summary>
	public float InvincTimer = 1f;
	
	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<HealthManager>().SetInvinc(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		InvincTimer -= Time.deltaTime;
		
		if(InvincTimer <= 0f)
		{
			gameObject.GetComponent<HealthManager>().SetInvinc(false);
			// Removes only this component, so protection ends once per add.
			Destroy(gameObject.GetComponent<TempInvinc>());
		}
	}
}
