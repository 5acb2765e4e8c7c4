/*
 * Carries per-player kills, deaths, rounds won, playing flags and places across scene loads, since
 * Awake marks its GameObject to survive them. The victory screen copies these values from it and
 * then destroys it.
 */
using UnityEngine;

public class PersistentScript : MonoBehaviour 
{
    public int player1TotalKills;
    public int player2TotalKills;
    public int player3TotalKills;
    public int player4TotalKills;
	
	public int player1TotalDeaths;
	public int player2TotalDeaths;
	public int player3TotalDeaths;
	public int player4TotalDeaths;
	
	public int player1RoundsWon;
	public int player2RoundsWon;
	public int player3RoundsWon;
	public int player4RoundsWon;
	
	public bool P1Playing;
	public bool P2Playing;
	public bool P3Playing;
	public bool P4Playing;
	
	public int player1Place = -1;
	public int player2Place = -1;
	public int player3Place = -1;
	public int player4Place = -1;
	
	public int lastPlayersToBePlaying = 2;
	
	void Awake () 
	{
        DontDestroyOnLoad(gameObject);
	}
}
