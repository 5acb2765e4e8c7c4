using UnityEngine;

/// <summary>
/// Holds points a player has dealt each opponent until that opponent dies, then banks them.
/// </summary>
public class PointsAggregator : MonoBehaviour
{
	public GameObject ScoreObj;
	
	public GameObject OtherPlayer1;
	public GameObject OtherPlayer2;
	public GameObject OtherPlayer3;
	
	private int PotentialPoints1 = 0;
	private int PotentialPoints2 = 0;
	private int PotentialPoints3 = 0;
	
	public int TotalPoints = 0;
	

	
	private RoundTimer Timer;
		
	// Use this for initialization
	void Start()
	{
		// Needs objects named "Terrain" with a RoundTimer and "Scoreboard"; a missing Terrain
		// throws here.
		Timer = GameObject.Find("Terrain").GetComponent<RoundTimer>();
		
		ScoreObj = GameObject.Find("Scoreboard");
	}
	
	// Update is called once per frame
	void Update()
	{}
	
	// This method will allow us to place a damage dealt onto a player
	// until the player is killed (in which "CashInPoints" will be called)
	public void AddAllPoints( int points, GameObject OtherPlayer )
	{
		// Points for a player not in the three slots are dropped.
		if( OtherPlayer == OtherPlayer1 )
		{
			PotentialPoints1 += points;
		}
		else if( OtherPlayer == OtherPlayer2 )
		{
			PotentialPoints2 += points;
		}
		else if( OtherPlayer == OtherPlayer3 )
		{
			PotentialPoints3 += points;
		}
	}
	
	/// <summary>
	/// Banks only the damage dealt to the killed player, then clears what every other player had
	/// dealt them, so only the killer scores.
	/// </summary>
	public void CashInPoints( GameObject OtherPlayer )
	{
		if( OtherPlayer == OtherPlayer1 )
		{
			TotalPoints += PotentialPoints1;
			PotentialPoints1 = 0;
		}
		else if( OtherPlayer == OtherPlayer2 )
		{
			TotalPoints += PotentialPoints2;
			PotentialPoints2 = 0;
		}
		else if( OtherPlayer == OtherPlayer3 )
		{
			TotalPoints += PotentialPoints3;
			PotentialPoints3 = 0;
		}
		
		// Clear all PotentialPoints
		if( OtherPlayer1 != null )
		{
			// Each opponent object must carry a PointsAggregator or this throws.
			OtherPlayer1.GetComponent<PointsAggregator>().ClearPotentialPoints( OtherPlayer );
		}
		if( OtherPlayer2 != null )
		{
			OtherPlayer2.GetComponent<PointsAggregator>().ClearPotentialPoints( OtherPlayer );
		}
		if( OtherPlayer3 != null )
		{
			OtherPlayer3.GetComponent<PointsAggregator>().ClearPotentialPoints( OtherPlayer );
		}
		
		// Finally, add to the scoreboard
		if( ScoreObj != null )
		{
			// Scoreboard is optional, but Timer must exist here.
			ScoreObj.GetComponent<Scoreboard>().AddKill( gameObject, OtherPlayer, Timer.SavedRoundTime, Timer.TotalRoundTime );
		}
	}
	
	public void ClearPotentialPoints( GameObject OtherPlayer )
	{
		if( OtherPlayer == OtherPlayer1 )
		{
			PotentialPoints1 = 0;
		}
		else if( OtherPlayer == OtherPlayer2 )
		{
			PotentialPoints2 = 0;
		}
		else if( OtherPlayer == OtherPlayer3 )
		{
			PotentialPoints3 = 0;
		}
	}
	
	
}
