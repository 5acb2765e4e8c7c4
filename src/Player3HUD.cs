using UnityEngine;

// Class to manage the placing of playes and the health bars and ability bars
public class Player3HUD : MonoBehaviour {

	// Holder class for the Graphic User Interface Textures
	public class HUDSprites {
		public GameObject LeftHealthBar;
		public GameObject LeftHealthBarBack;
		public GameObject RightHealthBar;
		public GameObject RightHealthBarBack;
		public GameObject HealthBarColor;
		public GameObject OverheatBar;
		public GameObject OverheatBarBack;
		public GameObject BurntTexture;
		public GameObject OverheatTexture;
		public GameObject ScoreBar;
		public GameObject FirstTwoPlayer;
		public GameObject SecondTwoPlayer;
		public GameObject FirstThreePlayer;
		public GameObject SecondThreePlayer;
		public GameObject ThirdThreePlayer;
		public GameObject FirstFourPlayer;
		public GameObject SecondFourPlayer;
		public GameObject ThirdFourPlayer;
		public GameObject FourthFourPlayer;
		public GameObject CrossHair;
		public GameObject RedPlusOne;
		public GameObject GoldPlusOne;
		public GameObject AbilityFill;
	};

	// Holder class for the positions and scales of the GUI Textures
	public class ImportantPoints {
		public Vector3 PlaceScreenPos = new Vector3();
		public Vector3 PlaceScale = new Vector3();
		public Vector3 HealthColorPos = new Vector3();
		public Vector3 HealthColorScale = new Vector3();
		public Vector3 HealthBackPos = new Vector3();
		public Vector3 HealthBackScale = new Vector3();
		public Vector3 HealthFrontPos = new Vector3();
		public Vector3 HealthFrontScale = new Vector3();
		public Vector3 OriginalHealthColorScale = new Vector3();
		public Vector3 OriginalHealthColorPos = new Vector3();
		public Vector3 OverheatFrontPos = new Vector3();
		public Vector3 OverheatFrontScale = new Vector3();
		public Vector3 OverheatBackPos = new Vector3();
		public Vector3 OverheatBackScale = new Vector3();
		public Vector3 OverheatColorPos = new Vector3();
		public Vector3 OverheatColorScale = new Vector3();
		public Vector3 BurntTexturePos = new Vector3();
		public Vector3 BurntTextureScale = new Vector3();
		public Vector3 MaxScaleOverheat = new Vector3();
		public Vector3 ScoreBoxPos = new Vector3();
		public Vector3 ScoreBoxScale = new Vector3();
		public Vector3 CrossHairPos = new Vector3();
		public Vector3 CrossHairScale = new Vector3();
	};

	/// <summary>
	/// Not serialized, so the inspector never fills these. Sprites and Points must be assigned in
	/// code before InitializeHUD or any Update that touches them.
	/// </summary>
	[System.NonSerialized]	public HUDSprites Sprites = new HUDSprites();
	[System.NonSerialized]	public ImportantPoints Points = new ImportantPoints();

	[System.NonSerialized]	public GameObject Cam;						// The main camera for each player
	/// <summary>
	/// Used as a viewport position. -100 on x and y lies far outside the 0 to 1 screen range, so
	/// textures sent here are not seen.
	/// </summary>
	private Vector3 OffScreen = new Vector3(-100.0f, -100.0f, 100.0f);		// The position off the screen
	public int CurrentPlace;												// The current place of the player
	public WeaponManager WM;												// The Player Weapon Manager
	public HealthManager HM;												// The Player Health Manager
	private int CurrentIcon = 1;											// The current player icon image to display
	/// <summary>
	/// In viewport coordinates: horizontally centred and 80% of the way up the player's view.
	/// </summary>
	private Vector3 EndPos = new Vector3(.5f, .8f, 1.0f);					// The position the goal icon moves to
	private float TotalCooldownTime = 1.0f;									// The total cool down time fot the ability cooldown bar
	private float CurrCooldownTime = 1.0f;									// The current cool down time for the ability cooldown bar
	[System.NonSerialized]	public int	Section;									// The current section of the UI
	[System.NonSerialized]	public int	ActivePlayers;							// The amount of active players in the game
	[System.NonSerialized]	public bool GotPoint;								// The bool for if the player got a point
	public HUDManager Hud;												// Reference to the HUD manager script
	private bool LerpRed;												// The bool to lerp the red goal icon
	private bool LerpGold;												// The bool to lerp the gold goal icon
	private Vector3 OriginalAbilityScale;								// The original scale of the ability bar to track the current scale
	/// <summary>
	/// Counts down over the first updates. The cooldown total is read only when this reaches zero.
	/// </summary>
	private int ThirdRun = 3;											// To make sure the cooldown timer is correct, it takes 3 updates to
																		// settle to the correct count
	void Start () {
		HM = gameObject.GetComponent<HealthManager>();
		WM = gameObject.GetComponent<WeaponManager>();
	}
	
	void Update () {
		// Check for 3rd update, update cooldown timer value
		if(ThirdRun > 0) {
			ThirdRun--;
			if(ThirdRun == 0) {
				TotalCooldownTime = WM.MaxAbilityTime;
			}
		}
		// Refreshed every update so UpdateAbilityBar, which runs from OnGUI, always works from
		// this frame's cooldown value.
		CurrCooldownTime = WM.CurAbilityTime;

		// If got point, reset
		if(GotPoint) {
			GotPoint = false;
			// If localplayer, perform red +1
			if(CurrentIcon == 1) {
				CurrentIcon = 2;	// Change next icon to gold
				LerpRed = true;		// Activate lerping red +1
				SetUpRedPlusOne();	// Set up viewPos for RedPlusOne
			} else if(CurrentIcon == 2) {
				// Else localplayer partner, perform gold +1
				CurrentIcon = 1;	// Change next icon to red
				LerpGold = true;	// Activate lerping gold +1
				SetUpGoldPlusOne();	// Set up viewPos for GoldPlusOne
			}
		}

		// Check to see if gold or red +point animations need to be ran
		if(LerpRed) { 
			PerformRedLerp();
		}
		if(LerpGold) {
			PerformGoldLerp();
		}
	}

	// SetUpRedPlusOne() - Sets up the color of the red +1 and sets the texture in the center of the screen
	private void SetUpRedPlusOne() {
		// Set up the redPlusOne texture
		Sprites.RedPlusOne.transform.position = Points.CrossHairPos;
		Color newColor = Sprites.RedPlusOne.guiTexture.color;
		newColor.a = 1.0f;
		Sprites.RedPlusOne.guiTexture.color = newColor;
	}

	// SetUpGoldPlusOne() - Sets up the color of the gold +1 and sets the texture in the center of the screen
	private void SetUpGoldPlusOne() {
		Sprites.GoldPlusOne.transform.position = Points.CrossHairPos;
		Color newColor = Sprites.GoldPlusOne.guiTexture.color;
		newColor.a = 1.0f;
		Sprites.GoldPlusOne.guiTexture.color = newColor;
	}

	// PerformRedLerp() - Once LerpRed is true, the red +1 texture moves to its end position,
	//						then fades to invisible
	private void PerformRedLerp() {
		// Moves 3 viewport units per second toward EndPos; going from the crosshair at (0.5, 0.5)
		// to (0.5, 0.8) is 0.3 units, about 0.1 s.
		float speed = Time.deltaTime * 3.0f;
		// Perform Red +1
		Sprites.RedPlusOne.transform.position = Vector3.MoveTowards(Sprites.RedPlusOne.transform.position, EndPos, speed);
		// Exact equality is reachable because Vector3.MoveTowards returns the target itself once
		// it is within one step of it. Fading starts only after the icon has arrived.
		if(Sprites.RedPlusOne.transform.position == EndPos) {
			Color newColor = Sprites.RedPlusOne.guiTexture.color;
			// The alpha drops by a fixed 0.025 per update, not per second, so going from 1.0 to 0
			// takes 40 updates, however long those frames are.
			newColor.a -= .025f;
			Sprites.RedPlusOne.guiTexture.color = newColor;
		}
	}

	// PerformGoldLerp() - Once LerpGold is true, the gold +1 texture moves to its end position,
	//						then fades to invisible
	private void PerformGoldLerp() {
		float speed = Time.deltaTime * 3.0f;
		// Perform Gold +1
		Sprites.GoldPlusOne.transform.position = Vector3.MoveTowards(Sprites.GoldPlusOne.transform.position, EndPos, speed);
		if(Sprites.GoldPlusOne.transform.position == EndPos) {
			Color newColor = Sprites.GoldPlusOne.guiTexture.color;
			newColor.a -= .025f;
			Sprites.GoldPlusOne.guiTexture.color = newColor;
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event, so all the layout below can be
	/// applied more than once in a frame.
	/// </summary>
	void OnGUI() {
		FourPlayerSplitScreen();
	}

	// FourPlayerSplitScreen() - Arranges the locations of the UI for Four player split screen
	private void FourPlayerSplitScreen() {
		// The scale from the previous call is kept so the change in width can be turned into a
		// position shift.
		Vector3 currScale = Sprites.HealthBarColor.transform.localScale;
		Vector3 pos = Sprites.HealthBarColor.transform.position;
		Vector3 tempScale = Points.OriginalHealthColorScale;
		if (!HM.PlayerRespawned) {
						tempScale.x *= HM.Health / HM.TotalHealth;		// Change the scale of the health based on current health
						Sprites.HealthBarColor.transform.localScale = tempScale;
						
						// Shifting the bar by half the scale change keeps its left edge fixed.
						// With a width going from 0.4 to 0.3, scaleDif is 0.1 and the centre moves
						// left by 0.05. Both branches come down to pos.x -= scaleDif / 2.
						float scaleDif = currScale.x - tempScale.x;		// If the health goes down, the health bar is too big on the right side,
																		// need to move the texture left a bit so that it looks like the health
																		// is going down the bar and not just shrinking in the center
						if(scaleDif > 0) {
							pos.x -= scaleDif / 2.0f;

							Sprites.HealthBarColor.transform.position = pos;
						}
						else {
							pos.x += -scaleDif / 2.0f;
							
							Sprites.HealthBarColor.transform.position = pos;
						}
				} else if (HM.PlayerRespawned) {
						// The respawn flag is cleared here, so the bar is put back to its full
						// original size and position once, and shrinking resumes from there on
						// later calls.
						HM.PlayerRespawned = false;
						Sprites.HealthBarColor.transform.position = Points.OriginalHealthColorPos;
						Sprites.HealthBarColor.transform.localScale = Points.OriginalHealthColorScale;
				}
		currScale = Sprites.OverheatTexture.transform.localScale;
		pos = Sprites.OverheatTexture.transform.position;
		tempScale = Points.MaxScaleOverheat;
		// Height scales with the overheat fraction, e.g. MaxScaleOverheat.y 0.2 at half overheat
		// gives 0.1. The position shift below then keeps the bottom edge of the bar in place.
		tempScale.y *= WM.Data.CurrentOverheat / WM.BulletData.MaxOverheat;
		Sprites.OverheatTexture.transform.localScale = tempScale;
		// Positive when the bar got shorter since the last call, negative when it grew.
		float scaleDifOver = currScale.y - tempScale.y;
		
		// If the overheat changes, the overheat bar would grow or shrink in the center,
		// so move the texture vertically a bit so that it looks like the overheat
		// is moving along the bar
		if(scaleDifOver != 0) {
			if(scaleDifOver > 0) {
				pos.y -= scaleDifOver / 2.0f;
				
				Sprites.OverheatTexture.transform.position = pos;
			}
			else {
				pos.y += -scaleDifOver / 2.0f;
				
				Sprites.OverheatTexture.transform.position = pos;
			}
		}

		// Get the overheat timer in line with the overheat bar texture
		Sprites.BurntTexture.transform.position = Sprites.OverheatTexture.transform.position;
		Sprites.BurntTexture.transform.localScale = Sprites.OverheatTexture.transform.localScale;

		// If burnt, move the overheat burnt texture to the front so its visible
		if(WM.Data.BurntOut) {
			Vector3 newPos = Sprites.BurntTexture.transform.position;
			// GUITextures are drawn in order of z. -1.4 is in front of -1.6, so the burnt texture
			// shows over the overheat fill only while burnt out.
			newPos.z = -1.4f;
			Sprites.BurntTexture.transform.position = newPos;
		} else {
			Vector3 newPos = Sprites.BurntTexture.transform.position;
			newPos.z = -1.6f;
			Sprites.BurntTexture.transform.position = newPos;
		}

		// Check how many players, place the current player players textures where its suppost to be
		if (ActivePlayers == 2) {
			if (CurrentPlace == 1) {
				Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.SecondTwoPlayer.transform.position = OffScreen;
			} else if (CurrentPlace == 2) {
				Sprites.FirstTwoPlayer.transform.position = OffScreen;
				Sprites.SecondTwoPlayer.transform.position = Points.PlaceScreenPos;
			}
		} else if (ActivePlayers == 3) {
			if (CurrentPlace == 1) {
				Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
				Sprites.SecondThreePlayer.transform.position = OffScreen;
				Sprites.ThirdThreePlayer.transform.position = OffScreen;	
			} else if (CurrentPlace == 2) {
				Sprites.FirstThreePlayer.transform.position = OffScreen;
				Sprites.SecondThreePlayer.transform.position = Points.PlaceScreenPos;
				Sprites.ThirdThreePlayer.transform.position = OffScreen;	
			} else if (CurrentPlace == 3) {
				Sprites.FirstThreePlayer.transform.position = OffScreen;
				Sprites.SecondThreePlayer.transform.position = OffScreen;
				Sprites.ThirdThreePlayer.transform.position = Points.PlaceScreenPos;	
			}
		} else if (ActivePlayers == 4) {
			if (CurrentPlace == 1) {
				Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.SecondFourPlayer.transform.position = OffScreen;
				Sprites.ThirdFourPlayer.transform.position = OffScreen;
				Sprites.FourthFourPlayer.transform.position = OffScreen;	
			} else if (CurrentPlace == 2) {
				Sprites.FirstFourPlayer.transform.position = OffScreen;
				Sprites.SecondFourPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.ThirdFourPlayer.transform.position = OffScreen;
				Sprites.FourthFourPlayer.transform.position = OffScreen;	
			} else if (CurrentPlace == 3) {
				Sprites.FirstFourPlayer.transform.position = OffScreen;
				Sprites.SecondFourPlayer.transform.position = OffScreen;
				Sprites.ThirdFourPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.FourthFourPlayer.transform.position = OffScreen;	
			} else if (CurrentPlace == 4) {
				Sprites.FirstFourPlayer.transform.position = OffScreen;
				Sprites.SecondFourPlayer.transform.position = OffScreen;
				Sprites.ThirdFourPlayer.transform.position = OffScreen;
				Sprites.FourthFourPlayer.transform.position = Points.PlaceScreenPos;	
			}
		}

		UpdateAbilityBar();		// Update the ability bar
	}

	// UpdateAbilityBar() - Update the scale of the AbilityFill.
	private void UpdateAbilityBar() {
		Vector3 tempScale = OriginalAbilityScale;
		// Fraction of the ability cooldown filled, e.g. 0.5 s of a 2 s total gives 0.5.
		float percentFull = CurrCooldownTime / TotalCooldownTime;
		Color c = Sprites.AbilityFill.guiTexture.color;
		// Under full charge the fill is gray and its alpha is half the fraction, e.g. 0.5 full
		// gives alpha 0.25. At full charge it turns solid green.
		if(percentFull < 1.0f) {
			c = Color.gray;
			c.a = 1.0f * percentFull/2.0f;
		} else {
			c = Color.green;
			c.a = 1.0f;
		}
		// All three axes are scaled by the fraction, so the fill shrinks toward its centre in both
		// width and height.
		tempScale *= percentFull;
		Sprites.AbilityFill.transform.localScale = tempScale;
		Sprites.AbilityFill.guiTexture.color = c;
	}

	// MoveHUDToLayer() - Move all the GUI textures to the right layer for each camera
	private void MoveHUDToLayer() {
		// Every HUD texture goes to layer 18, so each split-screen camera can include or cull this
		// player's HUD through its culling mask.
		Sprites.LeftHealthBar.layer = 18;
		Sprites.LeftHealthBarBack.layer = 18;
		Sprites.RightHealthBar.layer = 18;
		Sprites.RightHealthBarBack.layer = 18;
		Sprites.HealthBarColor.layer = 18;
		Sprites.OverheatBar.layer = 18;
		Sprites.OverheatBarBack.layer = 18;
		Sprites.BurntTexture.layer = 18;
		Sprites.OverheatTexture.layer = 18;
		Sprites.ScoreBar.layer = 18;
		Sprites.FirstTwoPlayer.layer = 18;
		Sprites.SecondTwoPlayer.layer = 18;
		Sprites.FirstThreePlayer.layer = 18;
		Sprites.SecondThreePlayer.layer = 18;
		Sprites.ThirdThreePlayer.layer = 18;
		Sprites.FirstFourPlayer.layer = 18;
		Sprites.SecondFourPlayer.layer = 18;
		Sprites.ThirdFourPlayer.layer = 18;
		Sprites.FourthFourPlayer.layer = 18;
		Sprites.CrossHair.layer = 18;
		Sprites.RedPlusOne.layer = 18;
		Sprites.GoldPlusOne.layer = 18;
		Sprites.AbilityFill.layer = 18;
	}

	// SetInvisible() - Set all the textures to be invisible, used once a player gets eliminated
	public void SetInvisible() {
		Sprites.LeftHealthBar.GetComponent<GUITexture>().enabled = false;
		Sprites.LeftHealthBarBack.GetComponent<GUITexture>().enabled = false;
		Sprites.RightHealthBar.GetComponent<GUITexture> ().enabled = false;
		Sprites.RightHealthBarBack.GetComponent<GUITexture>().enabled = false;
		Sprites.HealthBarColor.GetComponent<GUITexture>().enabled = false;
		Sprites.OverheatBar.GetComponent<GUITexture> ().enabled = false;
		Sprites.OverheatBarBack.GetComponent<GUITexture> ().enabled = false;
		Sprites.BurntTexture.GetComponent<GUITexture>().enabled = false;
		Sprites.OverheatTexture.GetComponent<GUITexture>().enabled = false;
		Sprites.ScoreBar.GetComponent<GUITexture>().enabled = false;
		Sprites.FirstTwoPlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.SecondTwoPlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.FirstThreePlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.SecondThreePlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.ThirdThreePlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.FirstFourPlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.SecondFourPlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.ThirdFourPlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.FourthFourPlayer.GetComponent<GUITexture>().enabled = false;
		Sprites.CrossHair.GetComponent<GUITexture>().enabled = false;
		// The guiTexture property and GetComponent<GUITexture>() reach the same component here.
		// RedPlusOne and GoldPlusOne are not switched off here or turned on in SetVisible.
		Sprites.AbilityFill.guiTexture.enabled = false;
	}

	// SetVisible() - Set all the textures to be visible, used if player has died but can respawn
	public void SetVisible() {
		Sprites.LeftHealthBar.GetComponent<GUITexture>().enabled = true;
		Sprites.LeftHealthBarBack.GetComponent<GUITexture>().enabled = true;
		Sprites.RightHealthBar.GetComponent<GUITexture> ().enabled = true;
		Sprites.RightHealthBarBack.GetComponent<GUITexture>().enabled = true;
		Sprites.HealthBarColor.GetComponent<GUITexture>().enabled = true;
		Sprites.OverheatBar.GetComponent<GUITexture> ().enabled = true;
		Sprites.OverheatBarBack.GetComponent<GUITexture> ().enabled = true;
		Sprites.BurntTexture.GetComponent<GUITexture>().enabled = true;
		Sprites.OverheatTexture.GetComponent<GUITexture>().enabled = true;
		Sprites.ScoreBar.GetComponent<GUITexture>().enabled = true;
		Sprites.FirstTwoPlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.SecondTwoPlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.FirstThreePlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.SecondThreePlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.ThirdThreePlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.FirstFourPlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.SecondFourPlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.ThirdFourPlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.FourthFourPlayer.GetComponent<GUITexture>().enabled = true;
		Sprites.CrossHair.GetComponent<GUITexture>().enabled = true;
		Sprites.AbilityFill.guiTexture.enabled = true;
	}

	// IntializeHUD() - Moves all the GUI texture for the first frame so that they are in the right places
	public void InitializeHUD() {
		// Every player starts in first place, so only the first-place icon for the current player
		// count is placed on screen below.
		CurrentPlace = 1;
		MoveHUDToLayer();
		Vector3 originalScale = Points.PlaceScale;
		Sprites.FirstTwoPlayer.transform.localScale = originalScale;
		Sprites.SecondTwoPlayer.transform.localScale = originalScale;
		Sprites.FirstThreePlayer.transform.localScale = originalScale;
		Sprites.SecondThreePlayer.transform.localScale = originalScale;
		Sprites.ThirdThreePlayer.transform.localScale = originalScale;
		Sprites.FirstFourPlayer.transform.localScale = originalScale;
		Sprites.SecondFourPlayer.transform.localScale = originalScale;
		Sprites.ThirdFourPlayer.transform.localScale = originalScale;
		Sprites.FourthFourPlayer.transform.localScale = originalScale;
		Sprites.FirstTwoPlayer.transform.position = OffScreen;
		Sprites.SecondTwoPlayer.transform.position = OffScreen;
		Sprites.FirstThreePlayer.transform.position = OffScreen;
		Sprites.SecondThreePlayer.transform.position = OffScreen;
		Sprites.ThirdThreePlayer.transform.position = OffScreen;
		Sprites.FirstFourPlayer.transform.position = OffScreen;
		Sprites.SecondFourPlayer.transform.position = OffScreen;
		Sprites.ThirdFourPlayer.transform.position = OffScreen;
		Sprites.FourthFourPlayer.transform.position = OffScreen;
		if (ActivePlayers == 2) {
			Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
		} else if (ActivePlayers == 3) {
			Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
		} else if (ActivePlayers == 4) {
			Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
		}
		Sprites.CrossHair.transform.position = Points.CrossHairPos;
		Sprites.CrossHair.transform.localScale = Points.CrossHairScale;
		Sprites.ScoreBar.transform.position = Points.ScoreBoxPos;
		Sprites.ScoreBar.transform.localScale = Points.ScoreBoxScale;
		// One unit lower in z than the score bar, so the ability fill draws behind it, and its
		// starting size becomes the full-charge scale for UpdateAbilityBar.
		Sprites.AbilityFill.transform.position = Points.ScoreBoxPos - new Vector3(0, 0, 1);
		Sprites.AbilityFill.transform.localScale = Points.ScoreBoxScale;
		OriginalAbilityScale = Sprites.AbilityFill.transform.localScale;
		// Sections 0, 1, 2 and 4 use the left-hand health frame and sections 3 and 5 use the
		// right-hand one. Any other Section leaves both frames untouched. The unused frame gets
		// the off-screen vector as its scale as well as its position.
		if(Section == 0 || 
		   Section == 1 ||
		   Section == 2 ||
		   Section == 4) {
			Sprites.LeftHealthBarBack.transform.position = Points.HealthBackPos;
			Sprites.LeftHealthBarBack.transform.localScale = Points.HealthBackScale;
			Sprites.LeftHealthBar.transform.position = Points.HealthFrontPos;
			Sprites.LeftHealthBar.transform.localScale = Points.HealthFrontScale;
			Sprites.HealthBarColor.transform.position = Points.HealthColorPos;
			Sprites.HealthBarColor.transform.localScale = Points.HealthColorScale;
			Sprites.RightHealthBarBack.transform.position = OffScreen;
			Sprites.RightHealthBarBack.transform.localScale = OffScreen;
			Sprites.RightHealthBar.transform.position = OffScreen;
			Sprites.RightHealthBar.transform.localScale = OffScreen;
		}
		if(Section == 3 ||
		   Section == 5) {
			Sprites.LeftHealthBarBack.transform.position = OffScreen;
			Sprites.LeftHealthBarBack.transform.localScale = OffScreen;
			Sprites.LeftHealthBar.transform.position = OffScreen;
			Sprites.LeftHealthBar.transform.localScale = OffScreen;
			Sprites.RightHealthBarBack.transform.position = Points.HealthBackPos;
			Sprites.RightHealthBarBack.transform.localScale = Points.HealthBackScale;
			Sprites.RightHealthBar.transform.position = Points.HealthFrontPos;
			Sprites.RightHealthBar.transform.localScale = Points.HealthFrontScale;
			Sprites.HealthBarColor.transform.position = Points.HealthColorPos;
			Sprites.HealthBarColor.transform.localScale = Points.HealthColorScale;
		}
		Sprites.OverheatBar.transform.position = Points.OverheatFrontPos;
		Sprites.OverheatBar.transform.localScale = Points.OverheatFrontScale;
		Sprites.OverheatBarBack.transform.position = Points.OverheatBackPos;
		Sprites.OverheatBarBack.transform.localScale = Points.OverheatBackScale;
		Sprites.OverheatTexture.transform.position = Points.OverheatColorPos;
		Sprites.OverheatTexture.transform.localScale = Points.OverheatColorScale;
		Sprites.BurntTexture.transform.position = Points.BurntTexturePos;
		Sprites.BurntTexture.transform.localScale = Points.BurntTextureScale;
	}
}
