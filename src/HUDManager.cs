/*
 * Builds and lays out per-player HUD overlays for up to four players. Each instance, chosen by
 * PlayerToLookFor, finds its player object in Start, attaches that player's HUD component, and
 * hands it sprite objects found by name among this manager's own children. Which players are
 * playing, and their HUD components, are kept in static fields that every instance shares. On each
 * instance's first Update, SortImportantPoints reads those shared flags. For two to four players
 * it gives each player a half or quarter region and copies that region's positions and scales into
 * its HUD. Only then is InitializeHUD called on each playing HUD.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
 
	/// <summary>
	/// Player number this instance serves. Start only reacts to 1, 2, 3 or 4, so any other value
	/// makes Start do nothing and leaves every shared flag as it was.
	/// </summary>
	public int PlayerToLookFor;
 
	//player2
	private static Player2HUD P2Hud;
	//player3
	private static Player3HUD P3Hud;
	//player4
	private static Player4HUD P4Hud;
	
	//player1
	private GameObject P1;
	/// <summary>
	/// The HUD references and these playing flags are static, so every HUDManager in the scene
	/// shares them. Each instance's Start fills in only its own player's pair, while
	/// SortImportantPoints and Update read all four. Being static, they also keep their values
	/// across scene loads until a Start for that player number assigns them again.
	/// </summary>
	private static bool P1playing = false;
	//player2
	private GameObject P2;
	private static bool P2playing = false;
	//player3
	private GameObject P3;
	private static bool P3playing = false;
	//player4
	private GameObject P4;
	private static bool P4playing = false;
	
	/// <summary>
	/// Public fields are serialized by Unity by default; NonSerialized keeps this one out of the
	/// Inspector and out of saved scene data.
	/// </summary>
	[System.NonSerialized]
	public int CurrentPlace;
	
	/// <summary>
	/// Stays null until the Start of an instance with PlayerToLookFor 1 finds Player1, as the other
	/// three HUD statics do for their numbers; the matching playing flag guards every use in Update
	/// and SortImportantPoints.
	/// </summary>
	private static Player1HUD P1Hud = null;
	
	
	//for moving position and size
	TopHalfPoints TH = new TopHalfPoints();
	/// <summary>
	/// One layout table per screen region, plus crosshair values that every layout uses. Each
	/// instance builds its own copies. Their fields are Vector3 structs, so copying them into a
	/// HUD's Points copies the values, and later edits to a HUD's Points never change these tables.
	/// </summary>
	BottomHalfPoints BH = new BottomHalfPoints();
	TopLeftPoints TL = new TopLeftPoints();
	TopRightPoints TR = new TopRightPoints();
	BottomLeftPoints BL = new BottomLeftPoints();
	BottomRightPoints BR = new BottomRightPoints();
	CrossHairPoints CH = new CrossHairPoints();
	
	
	/// <summary>
	/// Per instance rather than static, so each HUDManager runs the one-time layout and
	/// initialization on its own first Update.
	/// </summary>
	bool firstRun = true;
	/// <summary>
	/// Applied to the RedPlusOne and GoldPlusOne sprites only by the quarter-screen layouts
	/// (TopLeft, TopRight, BottomLeft, BottomRight); the half-screen layouts leave those sprites at
	/// whatever scale they already had.
	/// </summary>
	Vector3 scale = new Vector3(.14f, .19f, 1);
	
	
	/// <summary>
	/// Only registers this instance's player. Layout is left to Update because it needs every
	/// instance's flag. Unity runs Start on all scene objects before their first Update, so by then
	/// every instance has set its flag.
	/// </summary>
	void Start()
	{
		//add the components to the parent hud gameobject
		if(PlayerToLookFor == 1) {
			// GameObject.Find only returns an active object whose name matches exactly, so an
			// inactive or renamed Player1 counts as not playing.
			P1 = GameObject.Find("Player1");
			if(P1 != null) {
				// The HUD component is added to the player object at run time, but the sprite
				// objects it receives come from this manager's children, not from the player's.
				P1.AddComponent<Player1HUD>();
				P1Hud = P1.GetComponent<Player1HUD>();
				// Sprite references are filled here, before any layout runs, because the
				// quarter-screen layout methods rescale the plus-one sprites and need them already
				// assigned.
				SetUpP1HUD(P1Hud);
				P1playing = true;
			}
			else {
				P1 = null;
				// Clearing the shared flag keeps this player out of SortImportantPoints, out of
				// the ActivePlayers count and out of InitializeHUD.
				P1playing = false;
			}
		}
		
		// Players 2 to 4 follow the same steps as player 1, each with its own object name, HUD
		// type, setup method and static flag.
		if(PlayerToLookFor == 2) {
			P2 = GameObject.Find("Player2");
			if(P2 != null) {
				P2.AddComponent<Player2HUD>();
				P2Hud = P2.GetComponent<Player2HUD>();
				SetUpP2HUD(P2Hud);
				P2playing = true;
			}
			else {
				P2 = null;
				P2playing = false;
			}
		}
		
		if(PlayerToLookFor == 3) {
			P3 = GameObject.Find("Player3");
			if(P3 != null) {
				P3.AddComponent<Player3HUD>();
				P3Hud = P3.GetComponent<Player3HUD>();
				SetUpP3HUD(P3Hud);
				P3playing = true;
			}
			else {
				P3 = null;
				P3playing = false;
			}
		}
		
		if(PlayerToLookFor == 4) {
			P4 = GameObject.Find("Player4");
			if(P4 != null) {
				P4.AddComponent<Player4HUD>();
				P4Hud = P4.GetComponent<Player4HUD>();
				SetUpP4HUD(P4Hud);
				P4playing = true;
			}
			else {
				P4 = null;
				P4playing = false;
			}
		}
	}
	
	/// <summary>
	/// Does its work on the first frame only. Later frames return at once, so layout changes made
	/// after that frame never reach the HUDs from here.
	/// </summary>
	void Update()
	{
		// The flag is cleared before the work runs, so an exception in the layout or in
		// InitializeHUD still will not make the next frame try again.
		if(firstRun) {
			firstRun = false;
			//after sure hud components are on, init
			
			SortImportantPoints();
			
			// InitializeHUD comes after SortImportantPoints has written Points, Section and
			// ActivePlayers, so each HUD starts from its layout values rather than from defaults.
			if(P1playing) {
				P1Hud.InitializeHUD();
			}
			if(P2playing) {
				P2Hud.InitializeHUD();
			}
			if(P3playing) {
				P3Hud.InitializeHUD();
			}
			if(P4playing) {
				P4Hud.InitializeHUD();
			}
		}
	}
	
	/// <summary>
	/// Walks every transform under this manager and assigns each one whose name matches a known
	/// sprite name to the matching slot of the HUD's Sprites. A name with no matching child leaves
	/// that slot unassigned.
	/// </summary>
	void SetUpP1HUD(Player1HUD hud)
	{
		// GetComponentsInChildren includes this object's own transform and, by default, only
		// active descendants, so a child that is inactive at Start is never found.
		Transform[] trans = transform.GetComponentsInChildren<Transform>();
		//find all child gameobjects
		for(int i = 0; i < trans.Length; i++) {
			// The tests are separate ifs, not else-ifs, and names must match exactly, case
			// included. If two children share a name, the later one in the traversal overwrites
			// the earlier.
			if(trans[i].gameObject.name == "HealthbarLeftSide")
				hud.Sprites.LeftHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarLeftSideBack")
				hud.Sprites.LeftHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSide")
				hud.Sprites.RightHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSideBack")
				hud.Sprites.RightHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "CurrentHealth")
				hud.Sprites.HealthBarColor = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "OverheatBar")
				hud.Sprites.OverheatBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBarBack")
				hud.Sprites.OverheatBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBurntOut")
				hud.Sprites.BurntTexture = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatNotBurnt")
				hud.Sprites.OverheatTexture = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "Scorebox")
				hud.Sprites.ScoreBar = trans[i].gameObject;
			
			// A separate place sprite exists for each finishing place in two-, three- and
			// four-player games, and all nine are wired whatever the number of players.
			if(trans[i].gameObject.name == "1stPlace2P")
				hud.Sprites.FirstTwoPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace2P")
				hud.Sprites.SecondTwoPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace3P")
				hud.Sprites.FirstThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace3P")
				hud.Sprites.SecondThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace3P")
				hud.Sprites.ThirdThreePlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace4P")
				hud.Sprites.FirstFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace4P")
				hud.Sprites.SecondFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace4P")
				hud.Sprites.ThirdFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "4thPlace4P")
				hud.Sprites.FourthFourPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "XHairBasic")
				hud.Sprites.CrossHair = trans[i].gameObject;
			
			// These two must be found whenever this player gets a quarter-screen layout, because
			// those layout methods read their transforms directly.
			if(trans[i].gameObject.name == "RedPlusOne")
				hud.Sprites.RedPlusOne = trans[i].gameObject;
			if(trans[i].gameObject.name == "GoldPlusOne")
				hud.Sprites.GoldPlusOne = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "AbilityFill")
				hud.Sprites.AbilityFill = trans[i].gameObject;
		}
		
	}
	
	/// <summary>
	/// Identical to SetUpP1HUD apart from the HUD type, so a renamed child object has to be changed
	/// in all four setup methods.
	/// </summary>
	void SetUpP2HUD(Player2HUD hud)
	{
		Transform[] trans = transform.GetComponentsInChildren<Transform>();
		//find all child gameobjects
		for(int i = 0; i < trans.Length; i++) {
			if(trans[i].gameObject.name == "HealthbarLeftSide")
				hud.Sprites.LeftHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarLeftSideBack")
				hud.Sprites.LeftHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSide")
				hud.Sprites.RightHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSideBack")
				hud.Sprites.RightHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "CurrentHealth")
				hud.Sprites.HealthBarColor = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "OverheatBar")
				hud.Sprites.OverheatBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBarBack")
				hud.Sprites.OverheatBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBurntOut")
				hud.Sprites.BurntTexture = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatNotBurnt")
				hud.Sprites.OverheatTexture = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "Scorebox")
				hud.Sprites.ScoreBar = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace2P")
				hud.Sprites.FirstTwoPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace2P")
				hud.Sprites.SecondTwoPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace3P")
				hud.Sprites.FirstThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace3P")
				hud.Sprites.SecondThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace3P")
				hud.Sprites.ThirdThreePlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace4P")
				hud.Sprites.FirstFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace4P")
				hud.Sprites.SecondFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace4P")
				hud.Sprites.ThirdFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "4thPlace4P")
				hud.Sprites.FourthFourPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "XHairBasic")
				hud.Sprites.CrossHair = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "RedPlusOne")
				hud.Sprites.RedPlusOne = trans[i].gameObject;
			if(trans[i].gameObject.name == "GoldPlusOne")
				hud.Sprites.GoldPlusOne = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "AbilityFill")
				hud.Sprites.AbilityFill = trans[i].gameObject;
		}
		
	}
	
	/// <summary>
	/// Same lookup as SetUpP1HUD for a Player3HUD; the four setup methods must be kept in step.
	/// </summary>
	void SetUpP3HUD(Player3HUD hud)
	{
		Transform[] trans = transform.GetComponentsInChildren<Transform>();
		//find all child gameobjects
		for(int i = 0; i < trans.Length; i++) {
			if(trans[i].gameObject.name == "HealthbarLeftSide")
				hud.Sprites.LeftHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarLeftSideBack")
				hud.Sprites.LeftHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSide")
				hud.Sprites.RightHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSideBack")
				hud.Sprites.RightHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "CurrentHealth")
				hud.Sprites.HealthBarColor = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "OverheatBar")
				hud.Sprites.OverheatBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBarBack")
				hud.Sprites.OverheatBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBurntOut")
				hud.Sprites.BurntTexture = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatNotBurnt")
				hud.Sprites.OverheatTexture = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "Scorebox")
				hud.Sprites.ScoreBar = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace2P")
				hud.Sprites.FirstTwoPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace2P")
				hud.Sprites.SecondTwoPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace3P")
				hud.Sprites.FirstThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace3P")
				hud.Sprites.SecondThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace3P")
				hud.Sprites.ThirdThreePlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace4P")
				hud.Sprites.FirstFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace4P")
				hud.Sprites.SecondFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace4P")
				hud.Sprites.ThirdFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "4thPlace4P")
				hud.Sprites.FourthFourPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "XHairBasic")
				hud.Sprites.CrossHair = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "RedPlusOne")
				hud.Sprites.RedPlusOne = trans[i].gameObject;
			if(trans[i].gameObject.name == "GoldPlusOne")
				hud.Sprites.GoldPlusOne = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "AbilityFill")
				hud.Sprites.AbilityFill = trans[i].gameObject;
		}
		
	}
	
	/// <summary>
	/// Same lookup as SetUpP1HUD for a Player4HUD; the four setup methods must be kept in step.
	/// </summary>
	void SetUpP4HUD(Player4HUD hud)
	{
		Transform[] trans = transform.GetComponentsInChildren<Transform>();
		//find all child gameobjects
		for(int i = 0; i < trans.Length; i++) {
			if(trans[i].gameObject.name == "HealthbarLeftSide")
				hud.Sprites.LeftHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarLeftSideBack")
				hud.Sprites.LeftHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSide")
				hud.Sprites.RightHealthBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "HealthbarRightSideBack")
				hud.Sprites.RightHealthBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "CurrentHealth")
				hud.Sprites.HealthBarColor = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "OverheatBar")
				hud.Sprites.OverheatBar = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBarBack")
				hud.Sprites.OverheatBarBack = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatBurntOut")
				hud.Sprites.BurntTexture = trans[i].gameObject;
			if(trans[i].gameObject.name == "OverheatNotBurnt")
				hud.Sprites.OverheatTexture = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "Scorebox")
				hud.Sprites.ScoreBar = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace2P")
				hud.Sprites.FirstTwoPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace2P")
				hud.Sprites.SecondTwoPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace3P")
				hud.Sprites.FirstThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace3P")
				hud.Sprites.SecondThreePlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace3P")
				hud.Sprites.ThirdThreePlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "1stPlace4P")
				hud.Sprites.FirstFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "2ndPlace4P")
				hud.Sprites.SecondFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "3rdPlace4P")
				hud.Sprites.ThirdFourPlayer = trans[i].gameObject;
			if(trans[i].gameObject.name == "4thPlace4P")
				hud.Sprites.FourthFourPlayer = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "XHairBasic")
				hud.Sprites.CrossHair = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "RedPlusOne")
				hud.Sprites.RedPlusOne = trans[i].gameObject;
			if(trans[i].gameObject.name == "GoldPlusOne")
				hud.Sprites.GoldPlusOne = trans[i].gameObject;
			
			if(trans[i].gameObject.name == "AbilityFill")
				hud.Sprites.AbilityFill = trans[i].gameObject;
		}
		
	}
	
	/// <summary>
	/// Chooses a region for each playing player from the four shared flags, then tells every
	/// playing HUD how many players there are. With exactly one player, or none, no branch matches
	/// and no layout method runs, so the HUD keeps whatever Points it already had.
	/// </summary>
	void SortImportantPoints()
	{
		// Players are placed in ascending number order. With four players: TL, TR, BL, BR. With
		// three: the lowest number gets TL, the next TR and the highest BL. For example, players
		// 1, 3 and 4 get P1TopLeft, P3TopRight and P4BottomLeft.
		if(P1playing) {
			if(P2playing) {
				if(P3playing) {
					if(P4playing) {
						P1TopLeft();
						P2TopRight();
						P3BottomLeft();
						P4BottomRight();
					} else {
						P1TopLeft();
						P2TopRight();
						P3BottomLeft();
					}
				} else if(P4playing) {
					P1TopLeft();
					P2TopRight();
					P4BottomLeft();
				} else {
					// With two players, the lower-numbered one takes the top half and the other
					// the bottom half; for players 2 and 4 that is P2TopHalf and P4BottomHalf.
					P1TopHalf();
					P2BottomHalf();
				}
			} else if(P3playing) {
				if(P4playing) {
					P1TopLeft();
					P3TopRight();
					P4BottomLeft();
				} else {
					P1TopHalf();
					P3BottomHalf();
				}
			} else if(P4playing) {
				// This is the last pair that includes player 1. P1 alone matches no branch here
				// and gets no layout.
				P1TopHalf();
				P4BottomHalf();
			}
			
		} else if(P2playing) {
			if(P3playing) {
				if(P4playing) {
					P2TopLeft();
					P3TopRight();
					P4BottomLeft();
				} else {
					P2TopHalf();
					P3BottomHalf();
				}
			} else if(P4playing) {
				P2TopHalf();
				P4BottomHalf();
			}
			
		} else if(P3playing) {
			// When neither P1 nor P2 is playing, only the pair 3 and 4 gets a layout; P3 or P4
			// alone gets none.
			if(P4playing) {
				P3TopHalf();
				P4BottomHalf();
			}
		}
		
		
		// Counts the same static flags the branches above used, so, for example, players 1, 3 and
		// 4 give 3.
		int numberPlaying = 0;
		if(P1playing)
			numberPlaying++;
		if(P2playing)
			numberPlaying++;
		if(P3playing)
			numberPlaying++;
		if(P4playing)
			numberPlaying++;
		
		// Every playing HUD gets the same count, including a lone player who received no layout
		// above.
		if(P1playing)
			P1Hud.ActivePlayers = numberPlaying;
		if(P2playing)
			P2Hud.ActivePlayers = numberPlaying;
		if(P3playing)
			P3Hud.ActivePlayers = numberPlaying;
		if(P4playing)
			P4Hud.ActivePlayers = numberPlaying;
	}
	
	/// <summary>
	/// Copies the top-half layout into P1's HUD. Every Px region method sets the same fields, so a
	/// new field added to Points must be added to all thirteen of these methods.
	/// </summary>
	void P1TopHalf()
	{
		// P1 takes the top half only in a two-player game; this copy writes Section 0.
		P1Hud.Points.PlaceScreenPos = TH.PlaceScreenPos;
		P1Hud.Points.PlaceScale = TH.PlaceScale;
		P1Hud.Points.HealthColorPos = TH.HealthColorPos;
		P1Hud.Points.HealthColorScale = TH.HealthColorScale;
		P1Hud.Points.HealthBackPos = TH.HealthBackPos;
		P1Hud.Points.HealthBackScale = TH.HealthBackScale;
		P1Hud.Points.HealthFrontPos = TH.HealthFrontPos;
		P1Hud.Points.HealthFrontScale = TH.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P1Hud.Points.OriginalHealthColorScale = TH.HealthColorScale;
		//for moving back
		P1Hud.Points.OriginalHealthColorPos = TH.HealthColorPos;
		//for overheat size
		P1Hud.Points.OverheatFrontPos = TH.OverheatFrontPos;
		P1Hud.Points.OverheatFrontScale = TH.OverheatFrontScale;
		P1Hud.Points.OverheatBackPos = TH.OverheatBackPos;
		P1Hud.Points.OverheatBackScale = TH.OverheatBackScale;
		P1Hud.Points.OverheatColorPos = TH.OverheatColorPos;
		P1Hud.Points.OverheatColorScale = TH.OverheatColorScale;
		//burnt
		P1Hud.Points.BurntTexturePos = TH.BurntTexturePos;
		P1Hud.Points.BurntTextureScale = TH.BurntTextureScale;
		//max overheat
		P1Hud.Points.MaxScaleOverheat = TH.MaxScaleOverheat;
		//score box
		P1Hud.Points.ScoreBoxPos = TH.ScoreBoxPos;
		P1Hud.Points.ScoreBoxScale = TH.ScoreBoxScale;
		
		//corner
		P1Hud.Section = 0;
		
		//cross hair
		P1Hud.Points.CrossHairPos = CH.Pos;
		// The crosshair values are the same in every layout, so every region method copies them
		// from the one CrossHairPoints table.
		P1Hud.Points.CrossHairScale = CH.Scale;
		
	}
	
	/// <summary>
	/// P1 gets the top-left quarter whenever three or four players are playing; this copy writes
	/// Section 2. Like every quarter layout, it also rescales the plus-one sprites.
	/// </summary>
	void P1TopLeft()
	{	
		P1Hud.Points.PlaceScreenPos = TL.PlaceScreenPos;
		P1Hud.Points.PlaceScale = TL.PlaceScale;
		P1Hud.Points.HealthColorPos = TL.HealthColorPos;
		P1Hud.Points.HealthColorScale = TL.HealthColorScale;
		P1Hud.Points.HealthBackPos = TL.HealthBackPos;
		P1Hud.Points.HealthBackScale = TL.HealthBackScale;
		P1Hud.Points.HealthFrontPos = TL.HealthFrontPos;
		P1Hud.Points.HealthFrontScale = TL.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P1Hud.Points.OriginalHealthColorScale = TL.HealthColorScale;
		//for moving back
		P1Hud.Points.OriginalHealthColorPos = TL.HealthColorPos;
		//for overheat size
		P1Hud.Points.OverheatFrontPos = TL.OverheatFrontPos;
		P1Hud.Points.OverheatFrontScale = TL.OverheatFrontScale;
		P1Hud.Points.OverheatBackPos = TL.OverheatBackPos;
		P1Hud.Points.OverheatBackScale = TL.OverheatBackScale;
		P1Hud.Points.OverheatColorPos = TL.OverheatColorPos;
		P1Hud.Points.OverheatColorScale = TL.OverheatColorScale;
		//burnt
		P1Hud.Points.BurntTexturePos = TL.BurntTexturePos;
		P1Hud.Points.BurntTextureScale = TL.BurntTextureScale;
		//max overheat
		P1Hud.Points.MaxScaleOverheat = TL.MaxScaleOverheat;
		//score box
		P1Hud.Points.ScoreBoxPos = TL.ScoreBoxPos;
		P1Hud.Points.ScoreBoxScale = TL.ScoreBoxScale;
		
		//corner
		P1Hud.Section = 2;
		
		//cross hair
		P1Hud.Points.CrossHairPos = CH.Pos;
		P1Hud.Points.CrossHairScale = CH.Scale;
		
		// Needs the RedPlusOne and GoldPlusOne children to have been found in SetUpP1HUD; if
		// either is missing, this line throws and SortImportantPoints stops before ActivePlayers
		// is assigned.
		P1Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P1Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	/// <summary>
	/// Used when P1 is out and P2 plays with exactly one of P3 or P4; writes Section 0.
	/// </summary>
	void P2TopHalf()
	{
		P2Hud.Points.PlaceScreenPos = TH.PlaceScreenPos;
		P2Hud.Points.PlaceScale = TH.PlaceScale;
		P2Hud.Points.HealthColorPos = TH.HealthColorPos;
		P2Hud.Points.HealthColorScale = TH.HealthColorScale;
		P2Hud.Points.HealthBackPos = TH.HealthBackPos;
		P2Hud.Points.HealthBackScale = TH.HealthBackScale;
		P2Hud.Points.HealthFrontPos = TH.HealthFrontPos;
		P2Hud.Points.HealthFrontScale = TH.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P2Hud.Points.OriginalHealthColorScale = TH.HealthColorScale;
		//for moving back
		P2Hud.Points.OriginalHealthColorPos = TH.HealthColorPos;
		//for overheat size
		P2Hud.Points.OverheatFrontPos = TH.OverheatFrontPos;
		P2Hud.Points.OverheatFrontScale = TH.OverheatFrontScale;
		P2Hud.Points.OverheatBackPos = TH.OverheatBackPos;
		P2Hud.Points.OverheatBackScale = TH.OverheatBackScale;
		P2Hud.Points.OverheatColorPos = TH.OverheatColorPos;
		P2Hud.Points.OverheatColorScale = TH.OverheatColorScale;
		//burnt
		P2Hud.Points.BurntTexturePos = TH.BurntTexturePos;
		P2Hud.Points.BurntTextureScale = TH.BurntTextureScale;
		//max overheat
		P2Hud.Points.MaxScaleOverheat = TH.MaxScaleOverheat;
		//score box
		P2Hud.Points.ScoreBoxPos = TH.ScoreBoxPos;
		P2Hud.Points.ScoreBoxScale = TH.ScoreBoxScale;
		
		//corner
		P2Hud.Section = 0;
		
		//cross hair
		P2Hud.Points.CrossHairPos = CH.Pos;
		P2Hud.Points.CrossHairScale = CH.Scale;
	}
	
	/// <summary>
	/// Used only when P1 and P2 are the two players; writes Section 1.
	/// </summary>
	void P2BottomHalf()
	{	
		P2Hud.Points.PlaceScreenPos = BH.PlaceScreenPos;
		P2Hud.Points.PlaceScale = BH.PlaceScale;
		P2Hud.Points.HealthColorPos = BH.HealthColorPos;
		P2Hud.Points.HealthColorScale = BH.HealthColorScale;
		P2Hud.Points.HealthBackPos = BH.HealthBackPos;
		P2Hud.Points.HealthBackScale = BH.HealthBackScale;
		P2Hud.Points.HealthFrontPos = BH.HealthFrontPos;
		P2Hud.Points.HealthFrontScale = BH.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P2Hud.Points.OriginalHealthColorScale = BH.HealthColorScale;
		//for moving back
		P2Hud.Points.OriginalHealthColorPos = BH.HealthColorPos;
		//for overheat size
		P2Hud.Points.OverheatFrontPos = BH.OverheatFrontPos;
		P2Hud.Points.OverheatFrontScale = BH.OverheatFrontScale;
		P2Hud.Points.OverheatBackPos = BH.OverheatBackPos;
		P2Hud.Points.OverheatBackScale = BH.OverheatBackScale;
		P2Hud.Points.OverheatColorPos = BH.OverheatColorPos;
		P2Hud.Points.OverheatColorScale = BH.OverheatColorScale;
		//burnt
		P2Hud.Points.BurntTexturePos = BH.BurntTexturePos;
		P2Hud.Points.BurntTextureScale = BH.BurntTextureScale;
		//max overheat
		P2Hud.Points.MaxScaleOverheat = BH.MaxScaleOverheat;
		//score box
		P2Hud.Points.ScoreBoxPos = BH.ScoreBoxPos;
		P2Hud.Points.ScoreBoxScale = BH.ScoreBoxScale;
		
		//corner
		P2Hud.Section = 1;
		
		//cross hair
		P2Hud.Points.CrossHairPos = CH.Pos;
		P2Hud.Points.CrossHairScale = CH.Scale;
	}
	
	/// <summary>
	/// Used when P2, P3 and P4 play without P1; writes Section 2 and rescales the plus-one sprites.
	/// </summary>
	void P2TopLeft()
	{	
		P2Hud.Points.PlaceScreenPos = TL.PlaceScreenPos;
		P2Hud.Points.PlaceScale = TL.PlaceScale;
		P2Hud.Points.HealthColorPos = TL.HealthColorPos;
		P2Hud.Points.HealthColorScale = TL.HealthColorScale;
		P2Hud.Points.HealthBackPos = TL.HealthBackPos;
		P2Hud.Points.HealthBackScale = TL.HealthBackScale;
		P2Hud.Points.HealthFrontPos = TL.HealthFrontPos;
		P2Hud.Points.HealthFrontScale = TL.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P2Hud.Points.OriginalHealthColorScale = TL.HealthColorScale;
		//for moving back
		P2Hud.Points.OriginalHealthColorPos = TL.HealthColorPos;
		//for overheat size
		P2Hud.Points.OverheatFrontPos = TL.OverheatFrontPos;
		P2Hud.Points.OverheatFrontScale = TL.OverheatFrontScale;
		P2Hud.Points.OverheatBackPos = TL.OverheatBackPos;
		P2Hud.Points.OverheatBackScale = TL.OverheatBackScale;
		P2Hud.Points.OverheatColorPos = TL.OverheatColorPos;
		P2Hud.Points.OverheatColorScale = TL.OverheatColorScale;
		//burnt
		P2Hud.Points.BurntTexturePos = TL.BurntTexturePos;
		P2Hud.Points.BurntTextureScale = TL.BurntTextureScale;
		//max overheat
		P2Hud.Points.MaxScaleOverheat = TL.MaxScaleOverheat;
		//score box
		P2Hud.Points.ScoreBoxPos = TL.ScoreBoxPos;
		P2Hud.Points.ScoreBoxScale = TL.ScoreBoxScale;
		
		//corner
		P2Hud.Section = 2;
		
		//cross hair
		P2Hud.Points.CrossHairPos = CH.Pos;
		P2Hud.Points.CrossHairScale = CH.Scale;
		
		P2Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P2Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	/// <summary>
	/// Used when P1 and P2 play with P3, P4 or both; writes Section 3 and rescales the plus-one
	/// sprites.
	/// </summary>
	void P2TopRight()
	{
		P2Hud.Points.PlaceScreenPos = TR.PlaceScreenPos;
		P2Hud.Points.PlaceScale = TR.PlaceScale;
		P2Hud.Points.HealthColorPos = TR.HealthColorPos;
		P2Hud.Points.HealthColorScale = TR.HealthColorScale;
		P2Hud.Points.HealthBackPos = TR.HealthBackPos;
		P2Hud.Points.HealthBackScale = TR.HealthBackScale;
		P2Hud.Points.HealthFrontPos = TR.HealthFrontPos;
		P2Hud.Points.HealthFrontScale = TR.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P2Hud.Points.OriginalHealthColorScale = TR.HealthColorScale;
		//for moving back
		P2Hud.Points.OriginalHealthColorPos = TR.HealthColorPos;
		//for overheat size
		P2Hud.Points.OverheatFrontPos = TR.OverheatFrontPos;
		P2Hud.Points.OverheatFrontScale = TR.OverheatFrontScale;
		P2Hud.Points.OverheatBackPos = TR.OverheatBackPos;
		P2Hud.Points.OverheatBackScale = TR.OverheatBackScale;
		P2Hud.Points.OverheatColorPos = TR.OverheatColorPos;
		P2Hud.Points.OverheatColorScale = TR.OverheatColorScale;
		//burnt
		P2Hud.Points.BurntTexturePos = TR.BurntTexturePos;
		P2Hud.Points.BurntTextureScale = TR.BurntTextureScale;
		//max overheat
		P2Hud.Points.MaxScaleOverheat = TR.MaxScaleOverheat;
		//score box
		P2Hud.Points.ScoreBoxPos = TR.ScoreBoxPos;
		P2Hud.Points.ScoreBoxScale = TR.ScoreBoxScale;
		
		//corner
		P2Hud.Section = 3;
		
		//cross hair
		P2Hud.Points.CrossHairPos = CH.Pos;
		P2Hud.Points.CrossHairScale = CH.Scale;
		
		// Same rescale as the other quarter layouts, with the same need for both sprites to have
		// been found.
		P2Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P2Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	/// <summary>
	/// Used only when P3 and P4 are the two players; writes Section 0.
	/// </summary>
	void P3TopHalf()
	{
		P3Hud.Points.PlaceScreenPos = TH.PlaceScreenPos;
		P3Hud.Points.PlaceScale = TH.PlaceScale;
		P3Hud.Points.HealthColorPos = TH.HealthColorPos;
		P3Hud.Points.HealthColorScale = TH.HealthColorScale;
		P3Hud.Points.HealthBackPos = TH.HealthBackPos;
		P3Hud.Points.HealthBackScale = TH.HealthBackScale;
		P3Hud.Points.HealthFrontPos = TH.HealthFrontPos;
		P3Hud.Points.HealthFrontScale = TH.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P3Hud.Points.OriginalHealthColorScale = TH.HealthColorScale;
		//for moving back
		P3Hud.Points.OriginalHealthColorPos = TH.HealthColorPos;
		//for overheat size
		P3Hud.Points.OverheatFrontPos = TH.OverheatFrontPos;
		P3Hud.Points.OverheatFrontScale = TH.OverheatFrontScale;
		P3Hud.Points.OverheatBackPos = TH.OverheatBackPos;
		P3Hud.Points.OverheatBackScale = TH.OverheatBackScale;
		P3Hud.Points.OverheatColorPos = TH.OverheatColorPos;
		P3Hud.Points.OverheatColorScale = TH.OverheatColorScale;
		//burnt
		P3Hud.Points.BurntTexturePos = TH.BurntTexturePos;
		P3Hud.Points.BurntTextureScale = TH.BurntTextureScale;
		//max overheat
		P3Hud.Points.MaxScaleOverheat = TH.MaxScaleOverheat;
		//score box
		P3Hud.Points.ScoreBoxPos = TH.ScoreBoxPos;
		P3Hud.Points.ScoreBoxScale = TH.ScoreBoxScale;
		
		//corner
		P3Hud.Section = 0;
		
		//cross hair
		P3Hud.Points.CrossHairPos = CH.Pos;
		P3Hud.Points.CrossHairScale = CH.Scale;	
	}
	
	/// <summary>
	/// Used when P3 is paired with P1 or with P2 in a two-player game; writes Section 1.
	/// </summary>
	void P3BottomHalf()
	{	
		P3Hud.Points.PlaceScreenPos = BH.PlaceScreenPos;
		P3Hud.Points.PlaceScale = BH.PlaceScale;
		P3Hud.Points.HealthColorPos = BH.HealthColorPos;
		P3Hud.Points.HealthColorScale = BH.HealthColorScale;
		P3Hud.Points.HealthBackPos = BH.HealthBackPos;
		P3Hud.Points.HealthBackScale = BH.HealthBackScale;
		P3Hud.Points.HealthFrontPos = BH.HealthFrontPos;
		P3Hud.Points.HealthFrontScale = BH.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P3Hud.Points.OriginalHealthColorScale = BH.HealthColorScale;
		//for moving back
		P3Hud.Points.OriginalHealthColorPos = BH.HealthColorPos;
		//for overheat size
		P3Hud.Points.OverheatFrontPos = BH.OverheatFrontPos;
		P3Hud.Points.OverheatFrontScale = BH.OverheatFrontScale;
		P3Hud.Points.OverheatBackPos = BH.OverheatBackPos;
		P3Hud.Points.OverheatBackScale = BH.OverheatBackScale;
		P3Hud.Points.OverheatColorPos = BH.OverheatColorPos;
		P3Hud.Points.OverheatColorScale = BH.OverheatColorScale;
		//burnt
		P3Hud.Points.BurntTexturePos = BH.BurntTexturePos;
		P3Hud.Points.BurntTextureScale = BH.BurntTextureScale;
		//max overheat
		P3Hud.Points.MaxScaleOverheat = BH.MaxScaleOverheat;
		//score box
		P3Hud.Points.ScoreBoxPos = BH.ScoreBoxPos;
		P3Hud.Points.ScoreBoxScale = BH.ScoreBoxScale;
		
		//corner
		P3Hud.Section = 1;
		
		//cross hair
		P3Hud.Points.CrossHairPos = CH.Pos;
		P3Hud.Points.CrossHairScale = CH.Scale;
	}
	
	/// <summary>
	/// Used in the three-player games made of P1, P3 and P4 or of P2, P3 and P4; writes Section 3.
	/// </summary>
	void P3TopRight()
	{
		P3Hud.Points.PlaceScreenPos = TR.PlaceScreenPos;
		P3Hud.Points.PlaceScale = TR.PlaceScale;
		P3Hud.Points.HealthColorPos = TR.HealthColorPos;
		P3Hud.Points.HealthColorScale = TR.HealthColorScale;
		P3Hud.Points.HealthBackPos = TR.HealthBackPos;
		P3Hud.Points.HealthBackScale = TR.HealthBackScale;
		P3Hud.Points.HealthFrontPos = TR.HealthFrontPos;
		P3Hud.Points.HealthFrontScale = TR.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P3Hud.Points.OriginalHealthColorScale = TR.HealthColorScale;
		//for moving back
		P3Hud.Points.OriginalHealthColorPos = TR.HealthColorPos;
		//for overheat size
		P3Hud.Points.OverheatFrontPos = TR.OverheatFrontPos;
		P3Hud.Points.OverheatFrontScale = TR.OverheatFrontScale;
		P3Hud.Points.OverheatBackPos = TR.OverheatBackPos;
		P3Hud.Points.OverheatBackScale = TR.OverheatBackScale;
		P3Hud.Points.OverheatColorPos = TR.OverheatColorPos;
		P3Hud.Points.OverheatColorScale = TR.OverheatColorScale;
		//burnt
		P3Hud.Points.BurntTexturePos = TR.BurntTexturePos;
		P3Hud.Points.BurntTextureScale = TR.BurntTextureScale;
		//max overheat
		P3Hud.Points.MaxScaleOverheat = TR.MaxScaleOverheat;
		//score box
		P3Hud.Points.ScoreBoxPos = TR.ScoreBoxPos;
		P3Hud.Points.ScoreBoxScale = TR.ScoreBoxScale;
		
		//corner
		P3Hud.Section = 3;
		
		//cross hair
		P3Hud.Points.CrossHairPos = CH.Pos;
		P3Hud.Points.CrossHairScale = CH.Scale;
		
		P3Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P3Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	/// <summary>
	/// Used whenever P1, P2 and P3 all play, with or without P4; writes Section 4.
	/// </summary>
	void P3BottomLeft()
	{	
		P3Hud.Points.PlaceScreenPos = BL.PlaceScreenPos;
		P3Hud.Points.PlaceScale = BL.PlaceScale;
		P3Hud.Points.HealthColorPos = BL.HealthColorPos;
		P3Hud.Points.HealthColorScale = BL.HealthColorScale;
		P3Hud.Points.HealthBackPos = BL.HealthBackPos;
		P3Hud.Points.HealthBackScale = BL.HealthBackScale;
		P3Hud.Points.HealthFrontPos = BL.HealthFrontPos;
		P3Hud.Points.HealthFrontScale = BL.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P3Hud.Points.OriginalHealthColorScale = BL.HealthColorScale;
		//for moving back
		P3Hud.Points.OriginalHealthColorPos = BL.HealthColorPos;
		//for overheat size
		P3Hud.Points.OverheatFrontPos = BL.OverheatFrontPos;
		P3Hud.Points.OverheatFrontScale = BL.OverheatFrontScale;
		P3Hud.Points.OverheatBackPos = BL.OverheatBackPos;
		P3Hud.Points.OverheatBackScale = BL.OverheatBackScale;
		P3Hud.Points.OverheatColorPos = BL.OverheatColorPos;
		P3Hud.Points.OverheatColorScale = BL.OverheatColorScale;
		//burnt
		P3Hud.Points.BurntTexturePos = BL.BurntTexturePos;
		P3Hud.Points.BurntTextureScale = BL.BurntTextureScale;
		//max overheat
		P3Hud.Points.MaxScaleOverheat = BL.MaxScaleOverheat;
		//score box
		P3Hud.Points.ScoreBoxPos = BL.ScoreBoxPos;
		P3Hud.Points.ScoreBoxScale = BL.ScoreBoxScale;
		
		//corner
		P3Hud.Section = 4;
		
		//cross hair
		P3Hud.Points.CrossHairPos = CH.Pos;
		P3Hud.Points.CrossHairScale = CH.Scale;
		
		P3Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P3Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	
	/// <summary>
	/// Used whenever P4 is one of exactly two players, since it is always the higher number; writes
	/// Section 1.
	/// </summary>
	void P4BottomHalf()
	{
		P4Hud.Points.PlaceScreenPos = BH.PlaceScreenPos;
		P4Hud.Points.PlaceScale = BH.PlaceScale;
		P4Hud.Points.HealthColorPos = BH.HealthColorPos;
		P4Hud.Points.HealthColorScale = BH.HealthColorScale;
		P4Hud.Points.HealthBackPos = BH.HealthBackPos;
		P4Hud.Points.HealthBackScale = BH.HealthBackScale;
		P4Hud.Points.HealthFrontPos = BH.HealthFrontPos;
		P4Hud.Points.HealthFrontScale = BH.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P4Hud.Points.OriginalHealthColorScale = BH.HealthColorScale;
		//for moving back
		P4Hud.Points.OriginalHealthColorPos = BH.HealthColorPos;
		//for overheat size
		P4Hud.Points.OverheatFrontPos = BH.OverheatFrontPos;
		P4Hud.Points.OverheatFrontScale = BH.OverheatFrontScale;
		P4Hud.Points.OverheatBackPos = BH.OverheatBackPos;
		P4Hud.Points.OverheatBackScale = BH.OverheatBackScale;
		P4Hud.Points.OverheatColorPos = BH.OverheatColorPos;
		P4Hud.Points.OverheatColorScale = BH.OverheatColorScale;
		//burnt
		P4Hud.Points.BurntTexturePos = BH.BurntTexturePos;
		P4Hud.Points.BurntTextureScale = BH.BurntTextureScale;
		//max overheat
		P4Hud.Points.MaxScaleOverheat = BH.MaxScaleOverheat;
		//score box
		P4Hud.Points.ScoreBoxPos = BH.ScoreBoxPos;
		P4Hud.Points.ScoreBoxScale = BH.ScoreBoxScale;
		
		//corner
		P4Hud.Section = 1;
		
		//cross hair
		P4Hud.Points.CrossHairPos = CH.Pos;
		P4Hud.Points.CrossHairScale = CH.Scale;
	}
	
	/// <summary>
	/// Used in three-player games that include P4; writes Section 4.
	/// </summary>
	void P4BottomLeft()
	{
		P4Hud.Points.PlaceScreenPos = BL.PlaceScreenPos;
		P4Hud.Points.PlaceScale = BL.PlaceScale;
		P4Hud.Points.HealthColorPos = BL.HealthColorPos;
		P4Hud.Points.HealthColorScale = BL.HealthColorScale;
		P4Hud.Points.HealthBackPos = BL.HealthBackPos;
		P4Hud.Points.HealthBackScale = BL.HealthBackScale;
		P4Hud.Points.HealthFrontPos = BL.HealthFrontPos;
		P4Hud.Points.HealthFrontScale = BL.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P4Hud.Points.OriginalHealthColorScale = BL.HealthColorScale;
		//for moving back
		P4Hud.Points.OriginalHealthColorPos = BL.HealthColorPos;
		//for overheat size
		P4Hud.Points.OverheatFrontPos = BL.OverheatFrontPos;
		P4Hud.Points.OverheatFrontScale = BL.OverheatFrontScale;
		P4Hud.Points.OverheatBackPos = BL.OverheatBackPos;
		P4Hud.Points.OverheatBackScale = BL.OverheatBackScale;
		P4Hud.Points.OverheatColorPos = BL.OverheatColorPos;
		P4Hud.Points.OverheatColorScale = BL.OverheatColorScale;
		//burnt
		P4Hud.Points.BurntTexturePos = BL.BurntTexturePos;
		P4Hud.Points.BurntTextureScale = BL.BurntTextureScale;
		//max overheat
		P4Hud.Points.MaxScaleOverheat = BL.MaxScaleOverheat;
		//score box
		P4Hud.Points.ScoreBoxPos = BL.ScoreBoxPos;
		P4Hud.Points.ScoreBoxScale = BL.ScoreBoxScale;
		
		//corner
		P4Hud.Section = 4;
		
		//cross hair
		P4Hud.Points.CrossHairPos = CH.Pos;
		P4Hud.Points.CrossHairScale = CH.Scale;
		
		P4Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P4Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	/// <summary>
	/// Used only when all four play; writes Section 5, the only place that value is written.
	/// </summary>
	void P4BottomRight()
	{
		P4Hud.Points.PlaceScreenPos = BR.PlaceScreenPos;
		P4Hud.Points.PlaceScale = BR.PlaceScale;
		P4Hud.Points.HealthColorPos = BR.HealthColorPos;
		P4Hud.Points.HealthColorScale = BR.HealthColorScale;
		P4Hud.Points.HealthBackPos = BR.HealthBackPos;
		P4Hud.Points.HealthBackScale = BR.HealthBackScale;
		P4Hud.Points.HealthFrontPos = BR.HealthFrontPos;
		P4Hud.Points.HealthFrontScale = BR.HealthFrontScale;
		//the original will be the Scale height of the HealthColorScale
		P4Hud.Points.OriginalHealthColorScale = BR.HealthColorScale;
		//for moving back
		P4Hud.Points.OriginalHealthColorPos = BR.HealthColorPos;
		//for overheat size
		P4Hud.Points.OverheatFrontPos = BR.OverheatFrontPos;
		P4Hud.Points.OverheatFrontScale = BR.OverheatFrontScale;
		P4Hud.Points.OverheatBackPos = BR.OverheatBackPos;
		P4Hud.Points.OverheatBackScale = BR.OverheatBackScale;
		P4Hud.Points.OverheatColorPos = BR.OverheatColorPos;
		P4Hud.Points.OverheatColorScale = BR.OverheatColorScale;
		//burnt
		P4Hud.Points.BurntTexturePos = BR.BurntTexturePos;
		P4Hud.Points.BurntTextureScale = BR.BurntTextureScale;
		//max overheat
		P4Hud.Points.MaxScaleOverheat = BR.MaxScaleOverheat;
		//score box
		P4Hud.Points.ScoreBoxPos = BR.ScoreBoxPos;
		P4Hud.Points.ScoreBoxScale = BR.ScoreBoxScale;
		
		//corner
		P4Hud.Section = 5;
		
		//cross hair
		P4Hud.Points.CrossHairPos = CH.Pos;
		P4Hud.Points.CrossHairScale = CH.Scale;
		
		P4Hud.Sprites.RedPlusOne.transform.localScale = scale;
		P4Hud.Sprites.GoldPlusOne.transform.localScale = scale;
	}
	
	/// <summary>
	/// Swaps the CurrentPlace values of the two HUDs numbered by P1 and P2; these int parameters
	/// hide the GameObject fields of the same names. Equal or out-of-range numbers match no branch
	/// and leave every place unchanged.
	/// </summary>
	public void SwapPlaces(int P1, int P2)
	{
		
		// Reads all four static HUDs, so it needs every one to be assigned, which in the shown
		// code only happens once a Player1 to Player4 object has been found.
		int[] arr = new int[4];
		//put in current places
		arr[0] = P1Hud.CurrentPlace;
		arr[1] = P2Hud.CurrentPlace;
		arr[2] = P3Hud.CurrentPlace;
		arr[3] = P4Hud.CurrentPlace;
		
		//swap
		int temp;
		//p1
		if(P1 == 1) {
			// Each branch swaps two slots, so argument order does not matter. For example, places
			// [1,2,3,4] with SwapPlaces(2,4) or SwapPlaces(4,2) both give [1,4,3,2].
			if(P2 == 2) {
				temp = arr[1];
				arr[1] = arr[0];
				arr[0] = temp;
			} else if(P2 == 3) {
				temp = arr[2];
				arr[2] = arr[0];
				arr[0] = temp;
			} else if(P2 == 4) {
				temp = arr[3];
				arr[3] = arr[0];
				arr[0] = temp;
			}
			
		} 
		
		//p2
		else if(P1 == 2) {
			if(P2 == 1) {
				temp = arr[0];
				arr[0] = arr[1];
				arr[1] = temp;
			} else if(P2 == 3) {
				temp = arr[2];
				arr[2] = arr[1];
				arr[1] = temp;
			} else if(P2 == 4) {
				temp = arr[3];
				arr[3] = arr[1];
				arr[1] = temp;
			}
		} 
		
		//p3
		else if(P1 == 3) {
			if(P2 == 1) {
				temp = arr[0];
				arr[0] = arr[2];
				arr[2] = temp;
			} else if(P2 == 2) {
				temp = arr[1];
				arr[1] = arr[2];
				arr[2] = temp;
			} else if(P2 == 4) {
				temp = arr[3];
				arr[3] = arr[2];
				arr[2] = temp;
			}
		} 
		
		//p4
		else if(P1 == 4) {
			if(P2 == 1) {
				temp = arr[0];
				arr[0] = arr[3];
				arr[3] = temp;
			} else if(P2 == 2) {
				temp = arr[1];
				arr[1] = arr[3];
				arr[3] = temp;
			} else if(P2 == 3) {
				temp = arr[2];
				arr[2] = arr[3];
				arr[3] = temp;
			}
		} 
		
		//put back places
		P1Hud.CurrentPlace = arr[0];
		// All four places are written back, including the two that did not move, which leaves
		// those two unchanged.
		P2Hud.CurrentPlace = arr[1];
		P3Hud.CurrentPlace = arr[2];
		P4Hud.CurrentPlace = arr[3];
		
	}
	
	
	//hud gui points
	public class TopHalfPoints
	{
		/// <summary>
		/// The place sprite and the score box sit near the top edge (y .08 and .07), at x .375 and
		/// .63 respectively.
		/// </summary>
		public Vector3 PlaceScreenPos = new Vector3(.375f, .08f, -1);
		public Vector3 PlaceScale = new Vector3(.07f, .1f, 1);
		
		/// <summary>
		/// Each bar uses three depths: back at z -2, colour at -1.5 and front at -1. Every layout
		/// table keeps that order.
		/// </summary>
		public Vector3 HealthColorPos = new Vector3(.15f, .9f, -1.5f);
		public Vector3 HealthColorScale = new Vector3(.2f, .08f, 1);
		
		public Vector3 HealthBackPos = new Vector3(.13f, .9f, -2f);
		public Vector3 HealthBackScale = new Vector3(.25f, .15f, 1);
		
		public Vector3 HealthFrontPos = new Vector3(.13f, .9f, -1f);
		public Vector3 HealthFrontScale = new Vector3(.25f, .15f, 1);
		
		//overheat
		public Vector3 OverheatFrontPos = new Vector3(.03f, .5f, -1f);
		public Vector3 OverheatFrontScale = new Vector3(.04f, .6f, 1);
		
		public Vector3 OverheatBackPos = new Vector3(.03f, .5f, -2f);
		public Vector3 OverheatBackScale = new Vector3(.04f, .6f, 1);
		
		public Vector3 OverheatColorPos = new Vector3(.0296f, .215f, -1.5f);
		/// <summary>
		/// Starts at zero height, while MaxScaleOverheat below holds a height of .522.
		/// </summary>
		public Vector3 OverheatColorScale = new Vector3(.02f, 0f, 1);

		//burnt
		public Vector3 BurntTexturePos = new Vector3(.03f, .22f, -1.96f);
		public Vector3 BurntTextureScale = new Vector3(.02f, 0, 1);
		
		public Vector3 MaxScaleOverheat = new Vector3(.02f, .522f, 1);
		
		//score box
		public Vector3 ScoreBoxPos = new Vector3(.63f, .07f, -1f);
		public Vector3 ScoreBoxScale = new Vector3(.1f, .1f, 1f);
		
	}
	
	/// <summary>
	/// Same as the top-half table except for PlaceScreenPos and ScoreBoxPos, which swap x values
	/// (.63 and .375) and move from y near .08 to .92.
	/// </summary>
	public class BottomHalfPoints
	{
		public Vector3 PlaceScreenPos = new Vector3(.63f, .92f, -1);
		public Vector3 PlaceScale = new Vector3(.07f, .1f, 1);
		
		public Vector3 HealthColorPos = new Vector3(.15f, .9f, -1.5f);
		public Vector3 HealthColorScale = new Vector3(.2f, .08f, 1);
		
		public Vector3 HealthBackPos = new Vector3(.13f, .9f, -2f);
		public Vector3 HealthBackScale = new Vector3(.25f, .15f, 1);
		
		public Vector3 HealthFrontPos = new Vector3(.13f, .9f, -1f);
		public Vector3 HealthFrontScale = new Vector3(.25f, .15f, 1);

		//overheat
		public Vector3 OverheatFrontPos = new Vector3(.03f, .5f, -1f);
		public Vector3 OverheatFrontScale = new Vector3(.04f, .6f, 1);
		
		public Vector3 OverheatBackPos = new Vector3(.03f, .5f, -2f);
		public Vector3 OverheatBackScale = new Vector3(.04f, .6f, 1);
		
		public Vector3 OverheatColorPos = new Vector3(.0296f, .215f, -1.5f);
		public Vector3 OverheatColorScale = new Vector3(.02f, 0f, 1);

		//burnt
		public Vector3 BurntTexturePos = new Vector3(.03f, .22f, -1.96f);
		public Vector3 BurntTextureScale = new Vector3(.02f, 0, 1);
		

		public Vector3 MaxScaleOverheat = new Vector3(.02f, .522f, 1);
		
		//score box
		public Vector3 ScoreBoxPos = new Vector3(.375f, .92f, -1f);
		public Vector3 ScoreBoxScale = new Vector3(.1f, .1f, 1f);
		
	}
	
	/// <summary>
	/// Quarter-screen values are wider than the half-screen ones, for example a health colour width
	/// of .31 against .2 and an overheat width of .08 against .04. The burnt texture depth is -1.6
	/// here against -1.96 in the half tables.
	/// </summary>
	public class TopLeftPoints
	{
		public Vector3 PlaceScreenPos = new Vector3(.9f, .2f, -1);
		public Vector3 PlaceScale = new Vector3(.1f, .08f, 1);
		
		public Vector3 HealthColorPos = new Vector3(.235f, .9f, -1.5f);
		public Vector3 HealthColorScale = new Vector3(.31f, .07f, 1);
			
		public Vector3 HealthBackPos = new Vector3(.21f, .9f, -2f);
		public Vector3 HealthBackScale = new Vector3(.4f, .13f, 1);
		
		public Vector3 HealthFrontPos = new Vector3(.21f, .9f, -1f);
		public Vector3 HealthFrontScale = new Vector3(.4f, .13f, 1);

		//overheat
		public Vector3 OverheatFrontPos = new Vector3(.04f, .5f, -1f);
		public Vector3 OverheatFrontScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatBackPos = new Vector3(.04f, .5f, -2f);
		public Vector3 OverheatBackScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatColorPos = new Vector3(.0394f, .215f, -1.5f);
		public Vector3 OverheatColorScale = new Vector3(.04f, 0f, 1);
		
		//burnt
		public Vector3 BurntTexturePos = new Vector3(.0394f, .22f, -1.6f);
		public Vector3 BurntTextureScale = new Vector3(.04f, 0, 1);
		
		
		public Vector3 MaxScaleOverheat = new Vector3(.04f, .522f, 1);
		
		//score box
		public Vector3 ScoreBoxPos = new Vector3(.5f, .07f, -1f);
		public Vector3 ScoreBoxScale = new Vector3(.2f, .1f, 1f);
		
	}
	
	/// <summary>
	/// Mirrors the top-left table across x: health colour .765 = 1 - .235, health back and front
	/// .79 = 1 - .21, place .1 against .9. Overheat sits at .95, while the left tables use .04 and
	/// .0394.
	/// </summary>
	public class TopRightPoints
	{	
		public Vector3 PlaceScreenPos = new Vector3(.1f, .2f, -1);
		public Vector3 PlaceScale = new Vector3(.1f, .08f, 1);
		
		public Vector3 HealthColorPos = new Vector3(.765f, .9f, -1.5f);
		public Vector3 HealthColorScale = new Vector3(.31f, .07f, 1);
			
		public Vector3 HealthBackPos = new Vector3(.79f, .9f, -2f);
		public Vector3 HealthBackScale = new Vector3(.4f, .13f, 1);
		
		public Vector3 HealthFrontPos = new Vector3(.79f, .9f, -1f);
		public Vector3 HealthFrontScale = new Vector3(.4f, .13f, 1);

		//overheat
		public Vector3 OverheatFrontPos = new Vector3(.95f, .5f, -1f);
		public Vector3 OverheatFrontScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatBackPos = new Vector3(.95f, .5f, -2f);
		public Vector3 OverheatBackScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatColorPos = new Vector3(.95f, .215f, -1.5f);
		public Vector3 OverheatColorScale = new Vector3(.04f, 0f, 1);
		
		//burnt
		public Vector3 BurntTexturePos = new Vector3(.95f, .22f, -1.6f);
		public Vector3 BurntTextureScale = new Vector3(.04f, 0, 1);
		
		
		public Vector3 MaxScaleOverheat = new Vector3(.04f, .522f, 1);
		
		//score box
		public Vector3 ScoreBoxPos = new Vector3(.5f, .07f, -1f);
		public Vector3 ScoreBoxScale = new Vector3(.2f, .1f, 1f);
		
	}
	
	/// <summary>
	/// Same as the top-left table except that the place sprite moves from y .2 to y .8.
	/// </summary>
	public class BottomLeftPoints
	{
		public Vector3 PlaceScreenPos = new Vector3(.9f, .8f, -1);
		public Vector3 PlaceScale = new Vector3(.1f, .08f, 1);
		
		public Vector3 HealthColorPos = new Vector3(.235f, .9f, -1.5f);
		public Vector3 HealthColorScale = new Vector3(.31f, .07f, 1);
			
		public Vector3 HealthBackPos = new Vector3(.21f, .9f, -2f);
		public Vector3 HealthBackScale = new Vector3(.4f, .13f, 1);
		
		public Vector3 HealthFrontPos = new Vector3(.21f, .9f, -1f);
		public Vector3 HealthFrontScale = new Vector3(.4f, .13f, 1);

		//overheat
		public Vector3 OverheatFrontPos = new Vector3(.04f, .5f, -1f);
		public Vector3 OverheatFrontScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatBackPos = new Vector3(.04f, .5f, -2f);
		public Vector3 OverheatBackScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatColorPos = new Vector3(.0394f, .215f, -1.5f);
		public Vector3 OverheatColorScale = new Vector3(.04f, 0f, 1);
		
		//burnt
		public Vector3 BurntTexturePos = new Vector3(.0394f, .22f, -1.6f);
		public Vector3 BurntTextureScale = new Vector3(.04f, 0, 1);
		
		public Vector3 MaxScaleOverheat = new Vector3(.04f, .522f, 1);
		
		//score box
		public Vector3 ScoreBoxPos = new Vector3(.5f, .07f, -1f);
		public Vector3 ScoreBoxScale = new Vector3(.2f, .1f, 1f);
		
	}
	
	/// <summary>
	/// Same as the top-right table except that the place sprite moves from y .2 to y .8.
	/// </summary>
	public class BottomRightPoints
	{
		public Vector3 PlaceScreenPos = new Vector3(.1f, .8f, -1);
		public Vector3 PlaceScale = new Vector3(.1f, .08f, 1);
		
		public Vector3 HealthColorPos = new Vector3(.765f, .9f, -1.5f);
		public Vector3 HealthColorScale = new Vector3(.31f, .07f, 1);
			
		public Vector3 HealthBackPos = new Vector3(.79f, .9f, -2f);
		public Vector3 HealthBackScale = new Vector3(.4f, .13f, 1);
		
		public Vector3 HealthFrontPos = new Vector3(.79f, .9f, -1f);
		public Vector3 HealthFrontScale = new Vector3(.4f, .13f, 1);

		//overheat
		public Vector3 OverheatFrontPos = new Vector3(.95f, .5f, -1f);
		public Vector3 OverheatFrontScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatBackPos = new Vector3(.95f, .5f, -2f);
		public Vector3 OverheatBackScale = new Vector3(.08f, .6f, 1);
		
		public Vector3 OverheatColorPos = new Vector3(.95f, .215f, -1.5f);
		public Vector3 OverheatColorScale = new Vector3(.04f, 0f, 1);
		
		//burnt
		public Vector3 BurntTexturePos = new Vector3(.95f, .22f, -1.6f);
		public Vector3 BurntTextureScale = new Vector3(.04f, 0, 1);
		
		public Vector3 MaxScaleOverheat = new Vector3(.04f, .522f, 1);
		
		//score box
		public Vector3 ScoreBoxPos = new Vector3(.5f, .07f, -1f);
		public Vector3 ScoreBoxScale = new Vector3(.2f, .1f, 1f);
		
	}
	
	/// <summary>
	/// The one crosshair position and scale that every layout method copies into its HUD.
	/// </summary>
	public class CrossHairPoints
	{
		public Vector3 Pos = new Vector3(.5f, .5f, -2f);
		public Vector3 Scale = new Vector3(.1f, .15f, 1f);
	}
}
