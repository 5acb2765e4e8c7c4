/*
 * On start, turns weep on in the HealthManager of each object named Player1 to Player4 found in
 * the scene; players missing at that moment are skipped.
 */
using UnityEngine;

public class RobotsSometimesWeep : MonoBehaviour
{
	GameObject Player1;
	GameObject Player2;
	GameObject Player3;
	GameObject Player4;
	
	// Use this for initialization
	void Start ()
	{
	
		Player1=GameObject.Find("Player1");
		Player2=GameObject.Find("Player2");
		Player3=GameObject.Find("Player3");
		Player4=GameObject.Find("Player4");
		if (Player1!=null)
		{
			Player1.GetComponent<HealthManager>().SetWeep (true);
		}
		if (Player2!=null)
		{
			Player2.GetComponent<HealthManager>().SetWeep (true);
		}
		if (Player3!=null)
		{
			Player3.GetComponent<HealthManager>().SetWeep (true);
		}
		if (Player4!=null)
		{
			Player4.GetComponent<HealthManager>().SetWeep (true);
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
