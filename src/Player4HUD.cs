/*
 * Runs one player's on-screen HUD, built from GUITexture objects: a health bar, an overheat bar
 * with a burnt-out overlay, a placement badge for 2 to 4 player matches, a crosshair with
 * alternating red and gold "+1" popups, and an ability cooldown fill. Other code must fill
 * Sprites, Points, Section and ActivePlayers before calling InitializeHUD, which places every
 * sprite and records the ability fill's base scale. Each frame, Update copies the ability timer
 * from WeaponManager and animates any popup, and OnGUI resizes the bars from HealthManager and
 * WeaponManager values. Unused sprites are parked off screen, while SetInvisible and SetVisible
 * toggle their GUITexture components.
 */
using System;

using UnityEngine;

public class Player4HUD : MonoBehaviour
{
	[System.NonSerialized]
	public GameObject Cam;
	
	/// <summary>
	/// Set to 1 by InitializeHUD; UpdateHUD only acts on values from 1 up to ActivePlayers, so any
	/// other value leaves the badges where they were.
	/// </summary>
	public int CurrentPlace;
	
	/// <summary>
	/// Not serialized, so every reference here must be assigned by code before InitializeHUD or the
	/// first OnGUI, since each method dereferences them without null checks.
	/// </summary>
	public class HUDSprites
	{
	
		// Health
		public GameObject LeftHealthBar;
		public GameObject LeftHealthBarBack;
		public GameObject RightHealthBar;
		public GameObject RightHealthBarBack;
		public GameObject HealthBarColor;
		// Overheat
		public GameObject OverheatBar;
		public GameObject OverheatBarBack;
		public GameObject BurntTexture;
		public GameObject OverheatTexture;
		// Place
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
	}
	
	/// <summary>
	/// Positions and scales each sprite is given; z orders the GUITextures.
	/// OriginalHealthColorScale is the full-health size the health fill is scaled down from, and
	/// MaxScaleOverheat the fully overheated size.
	/// </summary>
	public class ImportantPoints
	{
	// Place
		public Vector3 PlaceScreenPos;
		public Vector3 PlaceScale;
	// Health
		public Vector3 HealthColorPos;
		public Vector3 HealthColorScale;
		public Vector3 HealthBackPos;
		public Vector3 HealthBackScale;
		public Vector3 HealthFrontPos;
		public Vector3 HealthFrontScale;
		public Vector3 OriginalHealthColorScale;
		public Vector3 OriginalHealthColorPos;
		// Overheat
		public Vector3 OverheatFrontPos;
		public Vector3 OverheatFrontScale;
		public Vector3 OverheatBackPos;
		public Vector3 OverheatBackScale;
		public Vector3 OverheatColorPos;
		public Vector3 OverheatColorScale;
		public Vector3 BurntTexturePos;
		public Vector3 BurntTextureScale;
		public Vector3 MaxScaleOverheat;
		// Points
		public Vector3 ScoreBoxPos;
		public Vector3 ScoreBoxScale;
		
		public Vector3 CrossHairPos;
		public Vector3 CrossHairScale;
	}
	
		// Important Script References
		
		public WeaponManager WM;
		public HealthManager HM;
		public HUDManager Hud;
	
		// Sprites
		[System.NonSerialized]
		public HUDSprites Sprites = new HUDSprites();
	
		// Important Points for Sprites
		[System.NonSerialized]
		public ImportantPoints Points = new ImportantPoints();
		/// <summary>
		/// Alternates between the two popups, so a second point scored while one popup is still
		/// animating uses the other sprite.
		/// </summary>
		private int CurrentIcon = 1; // 1 = Red and 2 = Gold
	
		/// <summary>
		/// Negative x and y put a GUITexture outside the 0 to 1 viewport range; InitializeHUD also
		/// uses this vector as a scale for the unused health bar.
		/// </summary>
		private Vector3 OffScreen = new Vector3(-100f, -100f, 100f);
		/// <summary>
		/// Target of the +1 popups: horizontally centred, 80% of the way up the screen.
		/// </summary>
		private Vector3 EndPos = new Vector3(0.5f, 0.8f, 1f);
		
		/// <summary>
		/// One-shot request set elsewhere; Update consumes it and clears it in the same frame.
		/// </summary>
		[System.NonSerialized]
		public bool GotPoint = false;
		/// <summary>
		/// Once set, these stay true, so the popup keeps being driven every frame; when it sits at
		/// EndPos its alpha keeps dropping until a SetUp method resets it to 1.
		/// </summary>
		private bool LerpRed = false;
		private bool LerpGold = false;
		
		private Vector3 OriginalAbilityScale;
		/// <summary>
		/// Starts at 1 so the division in UpdateAbilityBar has a nonzero divisor until the real
		/// maximum is read.
		/// </summary>
		private float TotalCooldownTime = 1f;
		private float CurrCooldownTime = 1f;
		
		// 1 = Default,
		// 2 = 2-Player Version with normal Boxes; 3 = 2-Player Version with half Boxes
		// 4 = 3-Player Version with normal Boxes; 5 = 3-Player Version with half Boxes
		[System.NonSerialized]
		public int Section;
		/// <summary>
		/// Selects which badge set UpdateHUD and InitializeHUD use; only 2, 3 and 4 are handled,
		/// and any other value leaves every badge off screen.
		/// </summary>
		[System.NonSerialized]
		public int ActivePlayers;
		
		/// <summary>
		/// Frame countdown: 3 becomes 2, then 1, then 0, so MaxAbilityTime is read on the third
		/// Update and never again.
		/// </summary>
		private int ThirdRun = 3;
	
		// Use this for initialization
		void Start()
		{
			// Looked up on this same GameObject, replacing whatever was assigned in the inspector.
			HM = gameObject.GetComponent<HealthManager>();
			WM = gameObject.GetComponent<WeaponManager>();
		}
		
		// Update is called once per frame
		void Update()
		{			
			// This is needed because somehow the value is 0... we need to give Unity an extra frame to get the source
			// file saved...
			if( ThirdRun > 0 )
			{
				ThirdRun--;
				
				if( ThirdRun == 0 )
				{
					// Read once only; later changes to MaxAbilityTime are not picked up.
					TotalCooldownTime = WM.MaxAbilityTime;
				}
			}
			
			// Copied every frame so UpdateAbilityBar, which runs from OnGUI, uses the latest
			// value.
			CurrCooldownTime = WM.CurAbilityTime;
		
			if( GotPoint )
			{
				GotPoint = false;
				
				// First point: red is shown and CurrentIcon becomes 2; second point: gold is shown
				// and it returns to 1.
				if( CurrentIcon == 1 )
				{
					CurrentIcon = 2;
				
					LerpRed = true;
					
					SetUpRedPlusOne();
				}
				else if( CurrentIcon == 2 )
				{
					CurrentIcon = 1;
					
					LerpGold = true;
					
					SetUpGoldPlusOne();
				}
			}
			
			if( LerpRed )
			{
				PerformRedLerp();
			}
			if( LerpGold )
			{
				PerformGoldLerp();
			}
		}
		
		/// <summary>
		/// Snaps the popup back to the crosshair and makes it fully opaque, restarting its
		/// animation even if it was mid-flight.
		/// </summary>
		private void SetUpRedPlusOne()
		{
			// Put at CrossHair
			Sprites.RedPlusOne.transform.position = Points.CrossHairPos;
			
			// Set alpha back to 1
			Color tempColor = Sprites.RedPlusOne.guiTexture.color;
			tempColor.a = 1.0f;
			Sprites.RedPlusOne.guiTexture.color = tempColor;
		}
		
		private void SetUpGoldPlusOne()
		{
			// Put at CrossHair
			Sprites.GoldPlusOne.transform.position = Points.CrossHairPos;
			
			// Set alpha back to 1
			Color tempColor = Sprites.GoldPlusOne.guiTexture.color;
			tempColor.a = 1.0f;
			Sprites.GoldPlusOne.guiTexture.color = tempColor;
		}
		
		private void PerformRedLerp()
		{
			// Moves 3 units per second toward EndPos, with the distance measured across x, y and
			// z.
			float MoveSpeed = Time.deltaTime * 3f;
			
			Sprites.RedPlusOne.transform.position = Vector3.MoveTowards( Sprites.RedPlusOne.transform.position, EndPos, MoveSpeed );
			
			// MoveTowards returns the target exactly once it is within one step, so this equality
			// test does succeed. The fade is per frame, not per second: from alpha 1 it takes 40
			// frames to reach 0.
			if( Sprites.RedPlusOne.transform.position == EndPos )
			{
				// Alpha out
				Color tempColor = Sprites.RedPlusOne.guiTexture.color;
				tempColor.a -= 0.025f;
				
				Sprites.RedPlusOne.guiTexture.color = tempColor;
			}
		}
		
		/// <summary>
		/// Same steps as PerformRedLerp for the gold popup; a change to one should be made to both.
		/// </summary>
		private void PerformGoldLerp()
		{float MoveSpeed = Time.deltaTime * 3f;
			
			Sprites.GoldPlusOne.transform.position = Vector3.MoveTowards( Sprites.GoldPlusOne.transform.position, EndPos, MoveSpeed );
			
			if( Sprites.GoldPlusOne.transform.position == EndPos )
			{
				// Alpha out
				Color tempColor = Sprites.GoldPlusOne.guiTexture.color;
				tempColor.a -= 0.025f;
				
				Sprites.GoldPlusOne.guiTexture.color = tempColor;
			}
		}
		
		/// <summary>
		/// OnGUI can run several times in a frame; repeating UpdateHUD is harmless because a repeat
		/// pass sees no size change and shifts nothing.
		/// </summary>
		void OnGUI()
		{
			UpdateHUD();
		}
		
		private void UpdateHUD()
		{
			// Scale and Pos hold the fill's current size and centre, read before it is resized, so
			// the difference shows how far to shift it.
			Vector3 Scale = Sprites.HealthBarColor.transform.localScale;
			Vector3 Pos = Sprites.HealthBarColor.transform.position;
			Vector3 TempScale = Points.OriginalHealthColorScale;
			
			if( !HM.PlayerRespawned )
			{
				// Scaled from the original width, not the current one, so the result never
				// compounds: half health gives half the original width.
				TempScale.x *= ( (HM.Health / HM.TotalHealth) );
				Sprites.HealthBarColor.transform.localScale = TempScale;
				
				// Shifting the centre by half the size change keeps the left edge fixed. Example:
				// width 0.4 becomes 0.3, Width is 0.1, and the centre moves 0.05 left. Both
				// branches apply the same arithmetic.
				float Width = Scale.x - TempScale.x;
				
				if(  Width > 0 )
				{
					Pos.x -= Width / 2;
					Sprites.HealthBarColor.transform.position = Pos;
				}
				else
				{
					Pos.x += ( -Width / 2 );
					Sprites.HealthBarColor.transform.position = Pos;
				}
			}
			else if( HM.PlayerRespawned )
			{
				// Consumes the respawn flag and restores the stored full-health pose, undoing any
				// drift from the incremental shifts.
				HM.PlayerRespawned = false;
				
				Sprites.HealthBarColor.transform.position = Points.OriginalHealthColorPos;
				Sprites.HealthBarColor.transform.localScale = Points.OriginalHealthColorScale;
			}
			
			// Overheat
			Scale = Sprites.OverheatTexture.transform.localScale;
			Pos = Sprites.OverheatTexture.transform.position;
			// Example: CurrentOverheat 30 of MaxOverheat 100 gives 0.3 of the full height.
			TempScale = Points.MaxScaleOverheat;

			TempScale.y *= ( (WM.Data.CurrentOverheat) / (WM.BulletData.MaxOverheat) );
			Sprites.OverheatTexture.transform.localScale = TempScale;
		
			// Same anchoring as the health bar, on y: a shrink moves the centre down by half, so
			// the bottom edge stays put.
			float Height = Scale.y - TempScale.y;
			
			if(  Height != 0 )
			{
				if( Height > 0 )
				{
					Pos.y -= Height / 2;
					Sprites.OverheatTexture.transform.position = Pos;
				}
				else if( Height < 0 )
				{
					Pos.y += ( -Height / 2 );
					Sprites.OverheatTexture.transform.position = Pos;
				}
			}
			
			// Update Burnt Texture
			Sprites.BurntTexture.transform.position = Sprites.OverheatTexture.transform.position;
			Sprites.BurntTexture.transform.localScale = Sprites.OverheatTexture.transform.localScale;
			
			if(WM.Data.BurntOut)
			{
				Vector3 tempPos = Sprites.BurntTexture.transform.position;
				// Only depth changes: z of -1.4 when burnt out and -1.6 otherwise, so its drawing
				// order against the other HUD textures, which are sorted by z, changes.
				tempPos.z = -1.4f;
				Sprites.BurntTexture.transform.position = tempPos;
			}
			else
			{
				Vector3 tempPos = Sprites.BurntTexture.transform.position;
				tempPos.z = -1.6f;
				Sprites.BurntTexture.transform.position = tempPos;
			}
			
			// Update Score
			if( ActivePlayers == 2 )
			{
				if( CurrentPlace == 1 )
				{
					Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
					Sprites.SecondTwoPlayer.transform.position = OffScreen;
				}
				else if( CurrentPlace == 2 )
				{
					Sprites.FirstTwoPlayer.transform.position = OffScreen;
					Sprites.SecondTwoPlayer.transform.position = Points.PlaceScreenPos;
				}
			}
			else if( ActivePlayers == 3 )
			{
				if( CurrentPlace == 1 )
				{
					Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
					Sprites.SecondThreePlayer.transform.position = OffScreen;
					Sprites.ThirdThreePlayer.transform.position = OffScreen;
				}
				else if( CurrentPlace == 2 )
				{
					Sprites.FirstThreePlayer.transform.position = OffScreen;
					Sprites.SecondThreePlayer.transform.position = Points.PlaceScreenPos;
					Sprites.ThirdThreePlayer.transform.position = OffScreen;
				}
				else if( CurrentPlace == 3 )
				{
					Sprites.FirstThreePlayer.transform.position = OffScreen;
					Sprites.SecondThreePlayer.transform.position = OffScreen;
					Sprites.ThirdThreePlayer.transform.position = Points.PlaceScreenPos;
				}
			}
			else if( ActivePlayers == 4 )
			{
				if( CurrentPlace == 1 )
				{
					Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
					Sprites.SecondFourPlayer.transform.position = OffScreen;
					Sprites.ThirdFourPlayer.transform.position = OffScreen;
					Sprites.FourthFourPlayer.transform.position = OffScreen;
				}
				else if( CurrentPlace == 2 )
				{
					Sprites.FirstFourPlayer.transform.position = OffScreen;
					Sprites.SecondFourPlayer.transform.position = Points.PlaceScreenPos;
					Sprites.ThirdFourPlayer.transform.position = OffScreen;
					Sprites.FourthFourPlayer.transform.position = OffScreen;
				}
				else if( CurrentPlace == 3 )
				{
					Sprites.FirstFourPlayer.transform.position = OffScreen;
					Sprites.SecondFourPlayer.transform.position = OffScreen;
					Sprites.ThirdFourPlayer.transform.position = Points.PlaceScreenPos;
					Sprites.FourthFourPlayer.transform.position = OffScreen;
				}
				else if( CurrentPlace == 4 )
				{
					Sprites.FirstFourPlayer.transform.position = OffScreen;
					Sprites.SecondFourPlayer.transform.position = OffScreen;
					Sprites.ThirdFourPlayer.transform.position = OffScreen;
					Sprites.FourthFourPlayer.transform.position = Points.PlaceScreenPos;
				}
			}
			
			UpdateAbilityBar();
		}
		
		/// <summary>
		/// Example: CurAbilityTime 2 of 4 gives 0.5, a half-size fill drawn gray at alpha 0.25; at
		/// 1 or more it turns fully opaque green at full size.
		/// </summary>
		private void UpdateAbilityBar()
		{
			Vector3 TempScale = OriginalAbilityScale;
			float PercentLeft = CurrCooldownTime / TotalCooldownTime;
			Color tempColor = Sprites.AbilityFill.guiTexture.color;
			
			// Make Color "Grey" First
			if( PercentLeft < 1 )
			{
				// Make Gray
				tempColor = Color.gray;
				tempColor.a = ( 1.0f * PercentLeft ) / 2f;
			}
			else
			{
				// Change Color to Green
				tempColor = Color.green;
				tempColor.a = 1f;
			}
			
			// Multiplies all three scale components, z included, and relies on
			// OriginalAbilityScale set by InitializeHUD; before that call the fill has zero scale.
			TempScale *= ( PercentLeft );
			
			Sprites.AbilityFill.transform.localScale = TempScale;
			Sprites.AbilityFill.guiTexture.color = tempColor;
		}
		
		/// <summary>
		/// Puts every HUD sprite, the popups included, on layer 19; called once from InitializeHUD.
		/// </summary>
		private void MoveHUDToLayer()
		{
			// Health Changes
			Sprites.LeftHealthBar.layer = 19;
			Sprites.LeftHealthBarBack.layer = 19;
			Sprites.RightHealthBar.layer = 19;
			Sprites.RightHealthBarBack.layer = 19;
			Sprites.HealthBarColor.layer = 19;
			// Overheat Changes
			Sprites.OverheatBar.layer = 19;
			Sprites.OverheatBarBack.layer = 19;
			Sprites.BurntTexture.layer = 19;
			Sprites.OverheatTexture.layer = 19;
			// Score Change
			Sprites.ScoreBar.layer = 19;
			Sprites.FirstTwoPlayer.layer = 19;
			Sprites.SecondTwoPlayer.layer = 19;
			Sprites.FirstThreePlayer.layer = 19;
			Sprites.SecondThreePlayer.layer = 19;
			Sprites.ThirdThreePlayer.layer = 19;
			Sprites.FirstFourPlayer.layer = 19;
			Sprites.SecondFourPlayer.layer = 19;
			Sprites.ThirdFourPlayer.layer = 19;
			Sprites.FourthFourPlayer.layer = 19;
			// Crosshair Changes
			Sprites.CrossHair.layer = 19;
			Sprites.RedPlusOne.layer = 19;
			Sprites.GoldPlusOne.layer = 19;
			// Ability Changes
			Sprites.AbilityFill.layer = 19;
		}
		
		/// <summary>
		/// Disables only the GUITexture components, not the objects, so UpdateHUD keeps moving
		/// them. RedPlusOne and GoldPlusOne are not listed, so their state is unchanged.
		/// </summary>
		public void SetInvisible()
		{
			// Health Changes
			(Sprites.LeftHealthBar.GetComponent<GUITexture>()).enabled = false;
			(Sprites.LeftHealthBarBack.GetComponent<GUITexture>()).enabled = false;
			(Sprites.RightHealthBar.GetComponent<GUITexture>()).enabled = false;
			(Sprites.RightHealthBarBack.GetComponent<GUITexture>()).enabled = false;
			(Sprites.HealthBarColor.GetComponent<GUITexture>()).enabled = false;
			// Overheat Changes
			(Sprites.OverheatBar.GetComponent<GUITexture>()).enabled = false;
			(Sprites.OverheatBarBack.GetComponent<GUITexture>()).enabled = false;
			(Sprites.BurntTexture.GetComponent<GUITexture>()).enabled = false;
			(Sprites.OverheatTexture.GetComponent<GUITexture>()).enabled = false;
			// Score Change
			(Sprites.ScoreBar.GetComponent<GUITexture>()).enabled = false;
			(Sprites.FirstTwoPlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.SecondTwoPlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.FirstThreePlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.SecondThreePlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.ThirdThreePlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.FirstFourPlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.SecondFourPlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.ThirdFourPlayer.GetComponent<GUITexture>()).enabled = false;
			(Sprites.FourthFourPlayer.GetComponent<GUITexture>()).enabled = false;
			// Crosshair Changes
			(Sprites.CrossHair.GetComponent<GUITexture>()).enabled = false;
			// Ability Changes
			(Sprites.AbilityFill.guiTexture).enabled = false;
		}
		
		/// <summary>
		/// Re-enables the same set of GUITexture components that SetInvisible disables.
		/// </summary>
		public void SetVisible()
		{
			// Health Changes
			(Sprites.LeftHealthBar.GetComponent<GUITexture>()).enabled = true;
			(Sprites.LeftHealthBarBack.GetComponent<GUITexture>()).enabled = true;
			(Sprites.RightHealthBar.GetComponent<GUITexture>()).enabled = true;
			(Sprites.RightHealthBarBack.GetComponent<GUITexture>()).enabled = true;
			(Sprites.HealthBarColor.GetComponent<GUITexture>()).enabled = true;
			// Overheat Changes
			(Sprites.OverheatBar.GetComponent<GUITexture>()).enabled = true;
			(Sprites.OverheatBarBack.GetComponent<GUITexture>()).enabled = true;
			(Sprites.BurntTexture.GetComponent<GUITexture>()).enabled = true;
			(Sprites.OverheatTexture.GetComponent<GUITexture>()).enabled = true;
			// Score Change
			(Sprites.ScoreBar.GetComponent<GUITexture>()).enabled = true;
			(Sprites.FirstTwoPlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.SecondTwoPlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.FirstThreePlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.SecondThreePlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.ThirdThreePlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.FirstFourPlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.SecondFourPlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.ThirdFourPlayer.GetComponent<GUITexture>()).enabled = true;
			(Sprites.FourthFourPlayer.GetComponent<GUITexture>()).enabled = true;
			// Crosshair Changes
			(Sprites.CrossHair.GetComponent<GUITexture>()).enabled = true;
			// Ability Changes
			(Sprites.AbilityFill.guiTexture).enabled = true;
		}
		
		/// <summary>
		/// Must run after Sprites, Points, Section and ActivePlayers are assigned. All nine badges
		/// are parked before one is shown, so calling it again with a different player count leaves
		/// no stale badge.
		/// </summary>
		public void InitializeHUD()
		{
			
			CurrentPlace = 1;
			
			// First, Adjust renderings
			MoveHUDToLayer();
			
			// Second, Adjust Scoreboard
			Vector3 TempScale = Points.PlaceScale;
			Sprites.FirstTwoPlayer.transform.localScale = TempScale;
			Sprites.SecondTwoPlayer.transform.localScale = TempScale;
			Sprites.FirstThreePlayer.transform.localScale = TempScale;
			Sprites.SecondThreePlayer.transform.localScale = TempScale;
			Sprites.ThirdThreePlayer.transform.localScale = TempScale;
			Sprites.FirstFourPlayer.transform.localScale = TempScale;
			Sprites.SecondFourPlayer.transform.localScale = TempScale;
			Sprites.ThirdFourPlayer.transform.localScale = TempScale;
			Sprites.FourthFourPlayer.transform.localScale = TempScale;
			
			Sprites.FirstTwoPlayer.transform.position = OffScreen;
			Sprites.SecondTwoPlayer.transform.position = OffScreen;
			Sprites.FirstThreePlayer.transform.position = OffScreen;
			Sprites.SecondThreePlayer.transform.position = OffScreen;
			Sprites.ThirdThreePlayer.transform.position = OffScreen;
			Sprites.FirstFourPlayer.transform.position = OffScreen;
			Sprites.SecondFourPlayer.transform.position = OffScreen;
			Sprites.ThirdFourPlayer.transform.position = OffScreen;
			Sprites.FourthFourPlayer.transform.position = OffScreen;
			
			if( ActivePlayers == 2)
			{
				Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
			}
			else if( ActivePlayers == 3)
			{
				Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
			}
			else if( ActivePlayers == 4)
			{
				Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
			}
			
			// Third, adjust Crosshair
			Sprites.CrossHair.transform.position = Points.CrossHairPos;
			Sprites.CrossHair.transform.localScale = Points.CrossHairScale;
			
			// Fourth, adjust 'Points Box' Background
			Sprites.ScoreBar.transform.position = Points.ScoreBoxPos;
			Sprites.ScoreBar.transform.localScale = Points.ScoreBoxScale;
			
			// Fifth, move the Ability Fill
			Sprites.AbilityFill.transform.position = Points.ScoreBoxPos - new Vector3(0f, 0f, 1f);
			Sprites.AbilityFill.transform.localScale = Points.ScoreBoxScale;
			// Captured here as the full-size reference that UpdateAbilityBar scales down from.
			OriginalAbilityScale = Sprites.AbilityFill.transform.localScale;
			
			
			// Fifth, Update Healthbars
			if( Section == 0 || Section == 1 || Section == 2 || Section == 4)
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
			
			if( Section == 3 || Section == 5 )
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
			
			// Sixth, Update Overheat Bars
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
