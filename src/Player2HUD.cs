/*
 * Drives one player's split-screen HUD, built from GUITexture sprites whose objects and layout
 * values are held in Sprites and Points. InitializeHUD must run after those, ActivePlayers and
 * Section are set: it puts the sprites on one layer, sizes and places them, and records the
 * ability bar's base scale. Update reads the ability time from WeaponManager and, on each
 * GotPoint, alternates between a red and a gold "+1" sprite that slides from the crosshair to
 * EndPos and fades. OnGUI rescales the health, overheat and ability bars from HealthManager and
 * WeaponManager values and shows only the placing sprite for CurrentPlace.
 */
using UnityEngine;

public class Player2HUD : MonoBehaviour{

	#region Fields

	[System.NonSerialized]
	public GameObject Cam;
	
	public int CurrentPlace;									// Current place of player
	
	/// <summary>
	/// NonSerialized keeps Unity from serializing these instances, and nothing in this class
	/// assigns the sprite references, so they must be filled before InitializeHUD or OnGUI run.
	/// </summary>
	[System.NonSerialized]
	public HUDSprites Sprites = new HUDSprites();				// Struct of sprites used for HUD
	[System.NonSerialized]
	public ImportantPoints Points = new ImportantPoints();		// Struct of positions and sizes needed for HUD
	
	public WeaponManager WM;				// Script for weapon manager
	public HealthManager HM;				// Script for health manager
	public HUDManager Hud;                  // Script for HUDmanager
	
	/// <summary>
	/// Picks the health bar layout in FourPlayerHUDInitialize: 0, 1, 2 and 4 use the left bar, 3
	/// and 5 the right one, and any other value leaves the health sprites where they were.
	/// </summary>
	[System.NonSerialized]
	public int Section;
	/// <summary>
	/// Must be 2, 3 or 4 to choose a set of placing sprites; any other value shows no placing
	/// sprite.
	/// </summary>
	[System.NonSerialized]
	public int ActivePlayers;

	/// <summary>
	/// Flips between 1 and 2 on each point, so consecutive points use the red and gold popups in
	/// turn and a new popup does not cut short the one still fading.
	/// </summary>
	private int CurrentIcon = 1;

	/// <summary>
	/// Update clears this after handling it, so each time it is set to true yields exactly one
	/// popup.
	/// </summary>
	[System.NonSerialized]
	public bool GotPoint;
	
	private Vector3 OffScreen = new Vector3 (-100f, -100f, 100f);		// Position for sprites that are not used
	
	private Vector3 EndPos = new Vector3(.5f, .8f, 1f);					// End position for cross hair score lerp
	private bool LerpRed;												// Bool to perform red lerp
	private bool LerpGold;												// Bool to perform gold lerp
	
	/// <summary>
	/// Stays 1 until the third Update copies WM.MaxAbilityTime, so until then the ability ratio is
	/// the raw ability time.
	/// </summary>
	private float TotalCooldownTime = 1f;
	private float CurrCooldownTime = 1f;
	/// <summary>
	/// Zero until FourPlayerHUDInitialize records it, so the ability bar has zero scale before
	/// initialization.
	/// </summary>
	private Vector3 OriginalAbilityScale;
	
	/// <summary>
	/// Counts Update calls down from 3; MaxAbilityTime is read once, on the third call, and later
	/// changes to it are not picked up.
	/// </summary>
	private int ThirdRun = 3;
	
	#endregion
	
	#region Start & Update
	
	/// <summary>
	/// Replaces any inspector-assigned WM and HM with the components on this same GameObject, so
	/// both must live on the object that carries this HUD.
	/// </summary>
	void Start ()
	{
		HM = gameObject.GetComponent <HealthManager> ();
		WM = gameObject.GetComponent <WeaponManager> ();
	}
	
	void Update ()
	{
		if (ThirdRun > 0)
		{
			ThirdRun--;
			if (ThirdRun == 0)
				TotalCooldownTime = WM.MaxAbilityTime;
		}
		
		// Copied every frame so UpdateAbilityBar, which runs from OnGUI, uses this frame's value.
		CurrCooldownTime = WM.CurAbilityTime;
		
		// The red branch starts when CurrentIcon is 1 and the gold one when it is 2; each branch
		// switches CurrentIcon to the other value.
		if (GotPoint)
		{
			GotPoint = false;
			
			if (CurrentIcon == 1)
			{
				CurrentIcon = 2;
				
				LerpRed = true;
				SetUpRedPlusOne();
			}
			
			else if (CurrentIcon == 2)
			{
				CurrentIcon = 1;
				
				LerpGold = true;
				SetUpGoldPlusOne();
			}
		}
		
		// Nothing here sets these flags back to false, so once started each popup keeps moving or
		// fading every frame until a new point resets it through its SetUp method.
		if (LerpRed)
			PerformRedLerp();
			
		if (LerpGold)
			PerformGoldLerp();
	}
	
	/// <summary>
	/// Snaps the red popup back to the crosshair at full opacity, restarting its animation even if
	/// a previous one was still running.
	/// </summary>
	void SetUpRedPlusOne()
	{
		Sprites.RedPlusOne.transform.position = Points.CrossHairPos;
		
		// Color is a struct, so the alpha is changed on a copy that is then assigned back.
		Color RedPlusColor = Sprites.RedPlusOne.guiTexture.color;
		RedPlusColor.a = 1f;
		Sprites.RedPlusOne.guiTexture.color = RedPlusColor;
	}

	void SetUpGoldPlusOne()
	{
		Sprites.GoldPlusOne.transform.position = Points.CrossHairPos;
		
		Color GoldPlusColor = Sprites.GoldPlusOne.guiTexture.color;
		GoldPlusColor.a = 1f;
		Sprites.GoldPlusOne.guiTexture.color = GoldPlusColor;
	}
	
	#endregion
	
	#region Score Cross Hair 
	
	/// <summary>
	/// Moves the popup toward EndPos by 3 units per second in screen-fraction coordinates; at 60
	/// fps the step is 0.05, so a 0.3 gap closes in 6 frames.
	/// </summary>
	void PerformRedLerp()
	{
		float Step = Time.deltaTime * 3f;
		
		Sprites.RedPlusOne.transform.position = Vector3.MoveTowards (Sprites.RedPlusOne.transform.position, EndPos, Step);
		
		// MoveTowards returns the target exactly once it is within one step, so this holds from
		// the arrival frame on; alpha then drops 0.025 per frame, reaching zero after 40 frames,
		// faster at higher frame rates, and keeps falling below zero.
		if (Sprites.RedPlusOne.transform.position == EndPos)
		{
			Color currAlpha = Sprites.RedPlusOne.guiTexture.color;
			currAlpha.a -= .025f;
			Sprites.RedPlusOne.guiTexture.color = currAlpha;
		}
	}

	/// <summary>
	/// Same motion and fade as PerformRedLerp, applied to the gold popup.
	/// </summary>
	void PerformGoldLerp()
	{
		float Step = Time.deltaTime * 3f;
		
		Sprites.GoldPlusOne.transform.position = Vector3.MoveTowards (Sprites.GoldPlusOne.transform.position, EndPos, Step);
		
		if (Sprites.GoldPlusOne.transform.position == EndPos)
		{
			Color currAlpha = Sprites.GoldPlusOne.guiTexture.color;
			currAlpha.a -= .025f;
			Sprites.GoldPlusOne.guiTexture.color = currAlpha;
		}
	}
	
	#endregion
		
	#region HUD Separation & GUI
	
	/// <summary>
	/// Unity can call OnGUI several times per frame; the bar updates are repeatable because a
	/// second call in the same frame finds the scale already at its target and moves nothing.
	/// </summary>
	void OnGUI ()
	{
		TwoPlayerSplitScreen ();
	}
	
	#region Split Screen
	
	/// <summary>
	/// Runs the health, overheat, placing and ability updates in that order on every OnGUI call,
	/// whatever the player count.
	/// </summary>
	void TwoPlayerSplitScreen ()
	{
		Vector3 Scale = new Vector3 ();
		Vector3 Pos = new Vector3 ();
		Vector3 Original = new Vector3 ();

		// Scale and Pos are read before the new scale is written, so their difference from the
		// target drives the position shift.
		Scale = Sprites.HealthBarColor.transform.localScale;
		Pos = Sprites.HealthBarColor.transform.position;
		Original = Points.OriginalHealthColorScale;

		// Player not respawned
		if (!HM.PlayerRespawned)
		{
			// Scales the original width by the health fraction; a fraction of 0.75 turns a width
			// of 0.4 into 0.3.
			Original.x *= HM.Health / HM.TotalHealth;
			Sprites.HealthBarColor.transform.localScale = Original;
			
			// XMovement is how much the bar shrank since last frame; shifting the centre left by half
			// of it keeps the bar's right edge fixed, e.g. shrinking from 0.4 to 0.3 moves the
			// centre by -0.05.
			float XMovement = Scale.x - Original.x;
			
			if (XMovement > 0)
			{
				Pos.x -= XMovement / 2;
				Sprites.HealthBarColor.transform.position = Pos;
			}
			
			else
			{
				// A growing bar (negative XMovement) moves the centre right by half the growth, so the
				// same edge stays anchored in both directions.
				Pos.x += -XMovement / 2;
				Sprites.HealthBarColor.transform.position = Pos;
			}
		}
		
		// Player respawned
		else if (HM.PlayerRespawned)
		{
			// The respawn flag is consumed here: the bar is restored once to its stored original
			// position and scale, and later calls resume scaling from there.
			HM.PlayerRespawned = false;
			
			Sprites.HealthBarColor.transform.position = Points.OriginalHealthColorPos;
			Sprites.HealthBarColor.transform.localScale = Points.OriginalHealthColorScale;
		}
		
		#region Overheat Update
		
		// Same edge-anchored scaling as the health bar, but vertical, using MaxScaleOverheat as
		// the full height.
		Scale = Sprites.OverheatTexture.transform.localScale;
		Pos = Sprites.OverheatTexture.transform.position;
		Original = Points.MaxScaleOverheat;
		
		// Half of MaxOverheat gives half of the full height, for example 0.2 becomes 0.1.
		Original.y *= WM.Data.CurrentOverheat / WM.BulletData.MaxOverheat;
		Sprites.OverheatTexture.transform.localScale = Original;
		
		// With a full height of 0.2 shrinking to 0.1, YMovement is 0.1 and the centre drops by
		// 0.05, so the lower edge stays put; the first call compares against the
		// OverheatColorScale set at initialization.
		float YMovement = Scale.y - Original.y;
		
		// Zero means the scale did not change, so the position write is skipped.
		if (YMovement != 0)
		{
			if (YMovement > 0)
			{
				Pos.y -= YMovement / 2;
				Sprites.OverheatTexture.transform.position = Pos;
			}
			
			else
			{
				Pos.y += -YMovement / 2;
				Sprites.OverheatTexture.transform.position = Pos;
			}
		}
		
		// The burnt sprite always copies the overheat sprite's size and place, and only its depth
		// changes with the burnt-out state.
		Sprites.BurntTexture.transform.position = Sprites.OverheatTexture.transform.position;
		Sprites.BurntTexture.transform.localScale = Sprites.OverheatTexture.transform.localScale;
		
		// GUITextures with a higher z draw over those with a lower one, so -1.4 brings the burnt
		// sprite forward while burnt out and -1.6 moves it back.
		if (WM.Data.BurntOut)
		{
			Vector3 temp = Sprites.BurntTexture.transform.position;
			temp.z = -1.4f;
			Sprites.BurntTexture.transform.position = temp;
		}
		
		else
		{
			Vector3 temp = Sprites.BurntTexture.transform.position;
			temp.z = -1.6f;
			Sprites.BurntTexture.transform.position = temp;
		}
		
		#endregion
		
		#region Split Screen Updates
		
		// Only the sprite set for the current player count is touched; the other sets stay where
		// FourPlayerHUDInitialize parked them, and a CurrentPlace outside the range leaves the
		// last positions in place.
		if (ActivePlayers == 2)
		{
			if (CurrentPlace == 1)
			{
				Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.SecondTwoPlayer.transform.position = OffScreen;
			}
			
			else if (CurrentPlace == 2)
			{
				Sprites.FirstTwoPlayer.transform.position = OffScreen;
				Sprites.SecondTwoPlayer.transform.position = Points.PlaceScreenPos;
			}
		}
		
		else if (ActivePlayers == 3)
		{
			if (CurrentPlace == 1)
			{
				Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
				Sprites.SecondThreePlayer.transform.position = OffScreen;
				Sprites.ThirdThreePlayer.transform.position = OffScreen;
			}
			
			else if (CurrentPlace == 2)
			{
				Sprites.FirstThreePlayer.transform.position = OffScreen;
				Sprites.SecondThreePlayer.transform.position = Points.PlaceScreenPos;
				Sprites.ThirdThreePlayer.transform.position = OffScreen;
			}
			
			else if (CurrentPlace == 3)
			{
				Sprites.FirstThreePlayer.transform.position = OffScreen;
				Sprites.SecondThreePlayer.transform.position = OffScreen;
				Sprites.ThirdThreePlayer.transform.position = Points.PlaceScreenPos;
			}
		}
		
		else if (ActivePlayers == 4)
		{
			if (CurrentPlace == 1)
			{
				Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.SecondFourPlayer.transform.position = OffScreen;
				Sprites.ThirdFourPlayer.transform.position = OffScreen;
				Sprites.FourthFourPlayer.transform.position = OffScreen;
			}
			
			else if (CurrentPlace == 2)
			{
				Sprites.FirstFourPlayer.transform.position = OffScreen;
				Sprites.SecondFourPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.ThirdFourPlayer.transform.position = OffScreen;
				Sprites.FourthFourPlayer.transform.position = OffScreen;
			}
			
			else if (CurrentPlace == 3)
			{
				Sprites.FirstFourPlayer.transform.position = OffScreen;
				Sprites.SecondFourPlayer.transform.position = OffScreen;
				Sprites.ThirdFourPlayer.transform.position = Points.PlaceScreenPos;
				Sprites.FourthFourPlayer.transform.position = OffScreen;
			}
			
			else if (CurrentPlace == 4)
			{
				Sprites.FirstFourPlayer.transform.position = OffScreen;
				Sprites.SecondFourPlayer.transform.position = OffScreen;
				Sprites.ThirdFourPlayer.transform.position = OffScreen;
				Sprites.FourthFourPlayer.transform.position = Points.PlaceScreenPos;
			}
		}
		
		#endregion
		
		// Runs last, after the cooldown value has been copied in Update.
		UpdateAbilityBar ();
	}
	
	#endregion
	
	#region Ability Bar Update
	
	/// <summary>
	/// With CurrCooldownTime 2.5 and TotalCooldownTime 5 the ratio is 0.5: the bar is gray at alpha
	/// 0.25 and half its base size on all three axes.
	/// </summary>
	void UpdateAbilityBar ()
	{
		// Starts from the stored base scale each call, so the scaling does not compound across
		// calls; a ratio above 1 makes the bar larger than its base.
		Vector3 Scale = OriginalAbilityScale;
		float Ratio = CurrCooldownTime / TotalCooldownTime;
		Color NewColor = Sprites.AbilityFill.guiTexture.color;
		
		// Charging
		if (Ratio < 1)
		{
			NewColor = Color.gray;
			NewColor.a = 1f * Ratio / 2f;
		}
		
		// Ready
		else
		{
			NewColor = Color.green;
			NewColor.a = 1f;
		}
		
		Scale *= Ratio;
		Sprites.AbilityFill.transform.localScale = Scale;
		Sprites.AbilityFill.guiTexture.color = NewColor;
	}
	
	#endregion
	
	#region HUD Initilization
	
	/// <summary>
	/// Puts all 23 HUD sprites, the popups included, on one layer, so anything that filters by
	/// layer, such as a camera's culling mask, treats them together.
	/// </summary>
	void MoveHUDToLayer ()
	{
		Sprites.LeftHealthBar.layer = 17;
		Sprites.LeftHealthBarBack.layer = 17;
		Sprites.RightHealthBar.layer = 17;
		Sprites.RightHealthBarBack.layer = 17;
		Sprites.HealthBarColor.layer = 17;
		Sprites.OverheatBar.layer = 17;
		Sprites.OverheatBarBack.layer = 17;
		Sprites.BurntTexture.layer = 17;
		Sprites.OverheatTexture.layer = 17;
		Sprites.ScoreBar.layer = 17;
		Sprites.FirstTwoPlayer.layer = 17;
		Sprites.SecondTwoPlayer.layer = 17;
		Sprites.FirstThreePlayer.layer = 17;
		Sprites.SecondThreePlayer.layer = 17;
		Sprites.ThirdThreePlayer.layer = 17;
		Sprites.FirstFourPlayer.layer = 17;
		Sprites.SecondFourPlayer.layer = 17;
		Sprites.ThirdFourPlayer.layer = 17;
		Sprites.FourthFourPlayer.layer = 17;
		Sprites.CrossHair.layer = 17;
		Sprites.RedPlusOne.layer = 17;
		Sprites.GoldPlusOne.layer = 17;
		Sprites.AbilityFill.layer = 17;
	}
	
	/// <summary>
	/// Entry point for setting up the HUD; Sprites, Points, ActivePlayers and Section must be set
	/// before the call.
	/// </summary>
	public void InitializeHUD()
	{
		CurrentPlace = 1;
		MoveHUDToLayer ();
		
		FourPlayerHUDInitialize ();
	}
	
	/// <summary>
	/// Disables the GUITexture on 21 sprites; the two popups are not in the list, so one already in
	/// flight stays visible, and OnGUI keeps updating the hidden sprites' transforms.
	/// </summary>
	public void SetInvisible ()
	{
		Sprites.LeftHealthBar.GetComponent <GUITexture>().enabled = false;
		Sprites.LeftHealthBarBack.GetComponent <GUITexture>().enabled = false;
		Sprites.RightHealthBar.GetComponent <GUITexture>().enabled = false;
		Sprites.RightHealthBarBack.GetComponent <GUITexture>().enabled = false;
		Sprites.HealthBarColor.GetComponent <GUITexture>().enabled = false;
		Sprites.OverheatBar.GetComponent <GUITexture>().enabled = false;
		Sprites.OverheatBarBack.GetComponent <GUITexture>().enabled = false;
		Sprites.BurntTexture.GetComponent <GUITexture>().enabled = false;
		Sprites.OverheatTexture.GetComponent <GUITexture>().enabled = false;
		Sprites.ScoreBar.GetComponent <GUITexture>().enabled = false;
		Sprites.FirstTwoPlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.SecondTwoPlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.FirstThreePlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.SecondThreePlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.ThirdThreePlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.FirstFourPlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.SecondFourPlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.ThirdFourPlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.FourthFourPlayer.GetComponent <GUITexture>().enabled = false;
		Sprites.CrossHair.GetComponent <GUITexture>().enabled = false;
		Sprites.AbilityFill.GetComponent <GUITexture>().enabled = false;
	}
	
	/// <summary>
	/// Re-enables the same 21 sprites that SetInvisible hides.
	/// </summary>
	public void SetVisible ()
	{
		Sprites.LeftHealthBar.GetComponent <GUITexture>().enabled = true;
		Sprites.LeftHealthBarBack.GetComponent <GUITexture>().enabled = true;
		Sprites.RightHealthBar.GetComponent <GUITexture>().enabled = true;
		Sprites.RightHealthBarBack.GetComponent <GUITexture>().enabled = true;
		Sprites.HealthBarColor.GetComponent <GUITexture>().enabled = true;
		Sprites.OverheatBar.GetComponent <GUITexture>().enabled = true;
		Sprites.OverheatBarBack.GetComponent <GUITexture>().enabled = true;
		Sprites.BurntTexture.GetComponent <GUITexture>().enabled = true;
		Sprites.OverheatTexture.GetComponent <GUITexture>().enabled = true;
		Sprites.ScoreBar.GetComponent <GUITexture>().enabled = true;
		Sprites.FirstTwoPlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.SecondTwoPlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.FirstThreePlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.SecondThreePlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.ThirdThreePlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.FirstFourPlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.SecondFourPlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.ThirdFourPlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.FourthFourPlayer.GetComponent <GUITexture>().enabled = true;
		Sprites.CrossHair.GetComponent <GUITexture>().enabled = true;
		Sprites.AbilityFill.GetComponent <GUITexture>().enabled = true;
	}
	
	/// <summary>
	/// Sizes all nine placing sprites, parks them off screen, then shows the first-place sprite for
	/// the player count, matching CurrentPlace 1.
	/// </summary>
	void FourPlayerHUDInitialize()
	{
		CurrentPlace = 1;
		MoveHUDToLayer ();
		
		Vector3 Temp = Points.PlaceScale;
		
		Sprites.FirstTwoPlayer.transform.localScale = Temp;
		Sprites.SecondTwoPlayer.transform.localScale = Temp;
		Sprites.FirstThreePlayer.transform.localScale = Temp;
		Sprites.SecondThreePlayer.transform.localScale = Temp;
		Sprites.ThirdThreePlayer.transform.localScale = Temp;
		Sprites.FirstFourPlayer.transform.localScale = Temp;
		Sprites.SecondFourPlayer.transform.localScale = Temp;
		Sprites.ThirdFourPlayer.transform.localScale = Temp;
		Sprites.FourthFourPlayer.transform.localScale = Temp;
		
		Sprites.FirstTwoPlayer.transform.position = OffScreen;
		Sprites.SecondTwoPlayer.transform.position = OffScreen;
		Sprites.FirstThreePlayer.transform.position = OffScreen;
		Sprites.SecondThreePlayer.transform.position = OffScreen;
		Sprites.ThirdThreePlayer.transform.position = OffScreen;
		Sprites.FirstFourPlayer.transform.position = OffScreen;
		Sprites.SecondFourPlayer.transform.position = OffScreen;
		Sprites.ThirdFourPlayer.transform.position = OffScreen;
		Sprites.FourthFourPlayer.transform.position = OffScreen;
		
		if (ActivePlayers == 2)
			Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
		
		else if (ActivePlayers == 3)
			Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
		
		else if (ActivePlayers == 4)
			Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
		
		
		Sprites.CrossHair.transform.position = Points.CrossHairPos;
		Sprites.CrossHair.transform.localScale = Points.CrossHairScale;
		
		Sprites.ScoreBar.transform.position = Points.ScoreBoxPos;
		Sprites.ScoreBar.transform.localScale = Points.ScoreBoxScale;
		
		// One unit lower in z than the score bar, so the fill draws behind it; its scale is
		// recorded as the base UpdateAbilityBar multiplies.
		Sprites.AbilityFill.transform.position = Points.ScoreBoxPos - new Vector3 (0, 0, 1f);
		Sprites.AbilityFill.transform.localScale = Points.ScoreBoxScale;
		OriginalAbilityScale = Sprites.AbilityFill.transform.localScale;
		
		// 1 & 2 & 3 & 5
		if (Section == 0 || Section == 1 || Section == 2 || Section == 4)
		{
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

		// 4 & 6
		if (Section == 3 || Section == 5)
		{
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

		// The overheat layout does not depend on Section.
		Sprites.OverheatBar.transform.position = Points.OverheatFrontPos;
		Sprites.OverheatBar.transform.localScale = Points.OverheatFrontScale;
		Sprites.OverheatBarBack.transform.position = Points.OverheatBackPos;
		Sprites.OverheatBarBack.transform.localScale = Points.OverheatBackScale;
				
		// This starting scale, not MaxScaleOverheat, is what the first OnGUI call measures its
		// position shift against.
		Sprites.OverheatTexture.transform.position = Points.OverheatColorPos;
		Sprites.OverheatTexture.transform.localScale = Points.OverheatColorScale;
		Sprites.BurntTexture.transform.position = Points.BurntTexturePos;
		Sprites.BurntTexture.transform.localScale = Points.BurntTextureScale;
	}
	
	#endregion
	
	#endregion

	#region HUD Data

	/// <summary>
	/// Holds 23 GameObjects, each of which needs a GUITexture component for the visibility and
	/// colour code above.
	/// </summary>
	public class HUDSprites{
		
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
		
		/// Score Sprites
		public GameObject CrossHair;
		public GameObject RedPlusOne;
		public GameObject GoldPlusOne;
		
		/// Abilities
		public GameObject AbilityFill;
	}

	/// <summary>
	/// Layout values in screen-fraction coordinates; every field starts at zero, so all must be
	/// filled before InitializeHUD.
	/// </summary>
	public class ImportantPoints{
		
		#region Fields
		
		public Vector3 PlaceScreenPos = new Vector3 ();
		public Vector3 PlaceScale = new Vector3 ();
		
		public Vector3 HealthColorPos = new Vector3 ();
		public Vector3 HealthColorScale = new Vector3 ();
		public Vector3 HealthBackPos = new Vector3 ();
		public Vector3 HealthBackScale = new Vector3 ();
		public Vector3 HealthFrontPos = new Vector3 ();
		public Vector3 HealthFrontScale = new Vector3 ();

		public Vector3 OriginalHealthColorScale = new Vector3 ();
		public Vector3 OriginalHealthColorPos = new Vector3 ();
		
		public Vector3 OverheatFrontPos = new Vector3 ();
		public Vector3 OverheatFrontScale = new Vector3 ();
		public Vector3 OverheatBackPos = new Vector3 ();
		public Vector3 OverheatBackScale = new Vector3 ();
		public Vector3 OverheatColorPos = new Vector3 ();
		public Vector3 OverheatColorScale = new Vector3 ();
		public Vector3 BurntTexturePos = new Vector3 ();
		public Vector3 BurntTextureScale = new Vector3 ();
		public Vector3 MaxScaleOverheat = new Vector3();
		
		public Vector3 ScoreBoxPos = new Vector3 ();
		public Vector3 ScoreBoxScale = new Vector3 ();
		public Vector3 CrossHairPos = new Vector3 ();
		public Vector3 CrossHairScale = new Vector3 ();
		
		#endregion
	}

	#endregion
}
