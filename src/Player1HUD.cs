/*
 * Drives one player's on-screen HUD built from GUITexture sprites: health bar, overheat and
 * burnt-out bars, a place badge, crosshair, score box, ability fill and two floating +1 icons.
 * InitializeHUD must run after ActivePlayers, Section and Points are filled in. It moves every
 * sprite to layer 16, lays the sprites out from Points, and records the ability bar's full scale.
 * Each frame, Update reads the ability cooldown from the WeaponManager and animates a +1 icon when
 * other code sets GotPoint. OnGUI then resizes the health and overheat fills from HealthManager
 * and WeaponManager values, shows the badge for CurrentPlace, and refreshes the ability fill;
 * unused sprites are parked at OffScreen rather than disabled.
 */
using UnityEngine;


public class Player1HUD : MonoBehaviour {

	[System.NonSerialized]
	public GameObject Cam;
	/// <summary>
	/// One-based place shown by the badge; a value outside 1..ActivePlayers leaves the badges
	/// wherever the last pass put them.
	/// </summary>
	public int CurrentPlace;




	/// <summary>
	/// Inspector-assigned objects that each carry a GUITexture. There is one badge object per pair
	/// of player count and place, and at most one badge is moved on screen at a time.
	/// </summary>
	[System.Serializable]
	public class HUDSprites
	{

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

	}
	public HUDSprites Sprites = new HUDSprites();



	/// <summary>
	/// Viewport positions and scales (0..1 on x and y, with z as draw depth) that are copied onto
	/// the sprites. They must hold their final values before InitializeHUD, because layout only
	/// copies them at that point.
	/// </summary>
	[System.Serializable]
	public class ImportantPoints
	{
		public Vector3 PlaceScreenPos = new Vector3();
		public Vector3 PlaceScale = new Vector3();

		public Vector3 HealthColorPos = new Vector3();
		public Vector3 HealthColorScale = new Vector3();

		public Vector3 HealthBackPos = new Vector3();
		public Vector3 HealthBackScale = new Vector3();

		public Vector3 HealthFrontPos = new Vector3();
		public Vector3 HealthFrontScale = new Vector3();

		/// <summary>
		/// Full-health reference values: each GUI pass recomputes the health fill from this scale,
		/// and a respawn restores both.
		/// </summary>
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
		
		/// <summary>
		/// Scale of the overheat fill at maximum overheat; only its y is scaled by the overheat
		/// ratio.
		/// </summary>
		public Vector3 MaxScaleOverheat = new Vector3();

		public Vector3 ScoreBoxPos = new Vector3();
		public Vector3 ScoreBoxScale = new Vector3();

		public Vector3 CrossHairPos = new Vector3();
		public Vector3 CrossHairScale = new Vector3();

	}
	public ImportantPoints Points = new ImportantPoints();







	Quaternion InitialRotation;


	/// <summary>
	/// Picks which health bar is used: 0, 1, 2 and 4 use the left bar, 3 and 5 use the right bar,
	/// and any other value leaves both bars untouched.
	/// </summary>
	[System.NonSerialized]
	public int Section;
	/// <summary>
	/// Selects the badge set: 2, 3 or 4 players. Any other count shows no badge.
	/// </summary>
	[System.NonSerialized]
	public int ActivePlayers;

	/// <summary>
	/// Parking spot outside the 0..1 viewport, so a sprite placed here is not seen but keeps its
	/// GUITexture enabled.
	/// </summary>
	Vector3 OffScreen = new Vector3(-100.0f, -100.0f, 100.0f);


	/// <summary>
	/// Start replaces WM and HM with the components on this GameObject, so inspector values here do
	/// not last.
	/// </summary>
	public WeaponManager WM;
	public HealthManager HM;
	public HUDManager Hud;




	/// <summary>
	/// Alternates between 1 (red next) and 2 (gold next), so consecutive points use different
	/// icons.
	/// </summary>
	int CurrentIcon = 1;


	/// <summary>
	/// Set by other code; Update consumes it and clears it in the same frame.
	/// </summary>
	[System.NonSerialized]
	public bool GotPoint;

	

	/// <summary>
	/// These flags stay true once set, so each later frame keeps moving or fading that icon until
	/// SetUp restarts it.
	/// </summary>
	private bool LerpRed;
	private bool LerpGold;
	/// <summary>
	/// Target the +1 icons fly to: upper centre of the viewport.
	/// </summary>
	private Vector3 EndPos = new Vector3(0.5f, 0.8f, 1.0f);



	/// <summary>
	/// Full-size ability fill scale, captured during layout. It is zero until
	/// FourPlayerHUDInitialize runs, so the fill has no size before then.
	/// </summary>
	Vector3 OriginalAbilityScale;
	/// <summary>
	/// Both start at 1, so the cooldown ratio is 1 (full, green) until real values arrive from WM.
	/// </summary>
	float TotalCooldownTime = 1.0f;
	float CurrCooldownTime = 1.0f;


	/// <summary>
	/// Countdown over the first three Update calls; WM.MaxAbilityTime is read once, when it reaches
	/// 0.
	/// </summary>
	int ThirdRun = 3;














	// Use this for initialization
	void Start () {
				
		// Neither lookup is checked, so a missing component makes the later Update or OnGUI access
		// throw.
		HM = gameObject.GetComponent<HealthManager>();
		WM = gameObject.GetComponent<WeaponManager>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Counts 3, 2, 1, 0; the maximum is sampled only on the call that reaches 0 and never
		// again.
		if (ThirdRun > 0)
		{
			ThirdRun--;
			if (ThirdRun == 0)
			{
				TotalCooldownTime = WM.MaxAbilityTime;
			}
		}



		CurrCooldownTime = WM.CurAbilityTime;



		// Example: the first point sees CurrentIcon 1, launches red and sets it to 2; the second
		// point launches gold and sets it back to 1.
		if (GotPoint)
		{
			GotPoint = false;

			if (CurrentIcon == 1) {
				CurrentIcon = 2;
				LerpRed = true;
				SetUpRedPlusOne();		
			}
			else if (CurrentIcon == 2) {
				CurrentIcon = 1;
				LerpGold = true;
				SetUpGoldPlusOne();		
			}
		}





		// Both checks are independent, so a red and a gold icon can animate in the same frame.
		if (LerpRed)
		{
			PerformRedLerp();
		}

		if (LerpGold)
		{
			PerformGoldLerp();
		}
	}





	/// <summary>
	/// Snaps the icon to the crosshair with full alpha, which restarts its flight and fade from the
	/// beginning.
	/// </summary>
	void SetUpRedPlusOne()
	{
		Sprites.RedPlusOne.transform.position = Points.CrossHairPos;
		Color RedPlusColor = Sprites.RedPlusOne.guiTexture.color;
		RedPlusColor.a = 1.0f;
		Sprites.RedPlusOne.guiTexture.color = RedPlusColor;
	}

	void SetUpGoldPlusOne()
	{
		Sprites.GoldPlusOne.transform.position = Points.CrossHairPos;
		Color GoldPlusColor = Sprites.GoldPlusOne.guiTexture.color;
		GoldPlusColor.a = 1.0f;
		Sprites.GoldPlusOne.guiTexture.color = GoldPlusColor;
	}




	void PerformRedLerp()
	{
		// Moves 3 viewport units per second, so a distance of 0.3 is covered in about 0.1 s at any
		// frame rate.
		float step = Time.deltaTime * 3.0f;

		Sprites.RedPlusOne.transform.position = Vector3.MoveTowards(Sprites.RedPlusOne.transform.position, EndPos, step);
		// MoveTowards lands exactly on EndPos, so the equality becomes true on arrival. From then
		// on, alpha drops 0.025 per frame, about 40 frames from 1 to 0, which depends on frame
		// rate, unlike the movement.
		if (Sprites.RedPlusOne.transform.position == EndPos)
		{
			Color NewColor = Sprites.RedPlusOne.guiTexture.color;
			NewColor.a -= 0.025f;
			Sprites.RedPlusOne.guiTexture.color = NewColor;
		}
	}
	/// <summary>
	/// Same flight and fade as PerformRedLerp, applied to the gold icon.
	/// </summary>
	void PerformGoldLerp()
	{
		
		float step = Time.deltaTime * 3.0f;
		
		Sprites.GoldPlusOne.transform.position = Vector3.MoveTowards(Sprites.GoldPlusOne.transform.position, EndPos, step);
		if (Sprites.GoldPlusOne.transform.position == EndPos)
		{
			Color NewColor = Sprites.GoldPlusOne.guiTexture.color;
			NewColor.a -= 0.025f;
			Sprites.GoldPlusOne.guiTexture.color = NewColor;
		}
	}


















	/// <summary>
	/// OnGUI can run more than once per frame, so the whole resize pass may repeat within one
	/// frame.
	/// </summary>
	void OnGUI()
	{		
		FourPlayerSplitScreen();		
	}















	/// <summary>
	/// Per-pass refresh of the dynamic HUD parts, in this order: health fill, overheat fill, burnt
	/// overlay, place badge, ability fill.
	/// </summary>
	void FourPlayerSplitScreen()
	{





		// The previous scale and position are read before being overwritten, because the position
		// shift is computed from the change in width.
		Vector3 CurrentHealthScale = Sprites.HealthBarColor.transform.localScale;
		Vector3 CurrentHealthPos = Sprites.HealthBarColor.transform.position;

		// Starts again from the full-health scale each pass, so the ratio never compounds across
		// passes.
		Vector3 NewHealthBarColorScale = Points.OriginalHealthColorScale;	
		
		

		if (!HM.PlayerRespawned)
		{
			// Example: full width 0.3 at Health 50 of TotalHealth 100 gives width 0.15.
			NewHealthBarColorScale.x *= (HM.Health / HM.TotalHealth);
			Sprites.HealthBarColor.transform.localScale = NewHealthBarColorScale;
			// Moving the centre by half the width change keeps the left edge fixed. Shrinking 0.3
			// to 0.15 gives XMovement 0.15, and the centre moves 0.075 left. Both branches apply
			// the same arithmetic.
			float XMovement = CurrentHealthScale.x - NewHealthBarColorScale.x;
			if (XMovement > 0.0f)
			{
				CurrentHealthPos.x -= XMovement / 2.0f;
				Sprites.HealthBarColor.transform.position = CurrentHealthPos;

			}
			else
			{
				CurrentHealthPos.x += -XMovement / 2.0f;
				Sprites.HealthBarColor.transform.position = CurrentHealthPos;

			}
		}
		else if (HM.PlayerRespawned)
		{
			// The respawn flag is consumed here, and the bar is restored to full from the
			// originals for this pass, whatever Health holds.
			HM.PlayerRespawned = false;
			Sprites.HealthBarColor.transform.position = Points.OriginalHealthColorPos;
			Sprites.HealthBarColor.transform.localScale = Points.OriginalHealthColorScale;
		}


		



		// Same edge-anchoring scheme as the health fill, but on y, so the bottom edge stays fixed
		// and the fill grows upward with overheat.
		Vector3 CurrentOverheatScale = Sprites.OverheatTexture.transform.localScale;
		Vector3 CurrentOverheatPos = Sprites.OverheatTexture.transform.position;
		
		Vector3 NewOverheatBarColorScale = Points.MaxScaleOverheat;	

		
		NewOverheatBarColorScale.y *= (WM.Data.CurrentOverheat / WM.BulletData.MaxOverheat);
		Sprites.OverheatTexture.transform.localScale = NewOverheatBarColorScale;
		float YMovement = CurrentOverheatScale.y - NewOverheatBarColorScale.y;
		// No change in height means no shift, so the position is left alone.
		if (YMovement != 0.0f)
		{

			if (YMovement > 0.0f)
			{
				CurrentOverheatPos.y -= (YMovement / 2.0f);
				Sprites.OverheatTexture.transform.position = CurrentOverheatPos;
			}
			else
			{
				CurrentOverheatPos.y += (-YMovement / 2.0f);
				Sprites.OverheatTexture.transform.position = CurrentOverheatPos;
			}

		}


		// The burnt overlay copies the overheat fill's transform so it covers the fill exactly;
		// only its depth changes below.
		Sprites.BurntTexture.transform.position = Sprites.OverheatTexture.transform.position;
		Sprites.BurntTexture.transform.localScale = Sprites.OverheatTexture.transform.localScale;

		// GUITextures draw in order of z, so burnt-out raises the overlay to -1.4 and otherwise
		// drops it to -1.6. Sprites whose z lies between those values decide whether it shows.
		if (WM.Data.BurntOut)
		{
			Vector3 NewPosition = Sprites.BurntTexture.transform.position;
			NewPosition.z = -1.4f;
			Sprites.BurntTexture.transform.position = NewPosition;
		}
		else
		{
			Vector3 NewPosition = Sprites.BurntTexture.transform.position;
			NewPosition.z = -1.6f;
			Sprites.BurntTexture.transform.position = NewPosition;
		}


		
	
		// Only the badges for the current player count are touched; the other sets stay where
		// layout parked them.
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


		// Runs last, using CurrCooldownTime and TotalCooldownTime as last set by Update.
		UpdateAbilityBar();



	
	}


	/// <summary>
	/// Ratio is current over total ability time. Example: 2 of 4 gives 0.5, a gray fill at alpha
	/// 0.25 and half size. At 1 or more, the fill is opaque green and at least full size.
	/// </summary>
	void UpdateAbilityBar()
	{
		Vector3 CurrentAbiltyBar = OriginalAbilityScale;

		float CurrentCooldownRatio = CurrCooldownTime / TotalCooldownTime;

		if (CurrentCooldownRatio < 1.0f)
		{
			Color BarColor = Color.gray;
			BarColor.a = (1.0f * (CurrentCooldownRatio)) / 2.0f;
			Sprites.AbilityFill.guiTexture.color = BarColor;
		}
		else
		{
			Color BarColor = Color.green;
			BarColor.a = 1.0f;
			Sprites.AbilityFill.guiTexture.color = BarColor;
		}
		
		// All three axes are multiplied, so the fill shrinks about its centre in both x and y.
		CurrentAbiltyBar *= (CurrentCooldownRatio);
		Sprites.AbilityFill.transform.localScale = CurrentAbiltyBar;



		

	}


















	/// <summary>
	/// Puts every HUD sprite on layer 16, so a camera draws them only if its culling mask includes
	/// that layer.
	/// </summary>
	void MoveHUDToLayer()
	{

		Sprites.LeftHealthBar.layer = 16;
		Sprites.LeftHealthBarBack.layer = 16;

		Sprites.RightHealthBar.layer = 16;
		Sprites.RightHealthBarBack.layer = 16;

		Sprites.HealthBarColor.layer = 16;

		Sprites.OverheatBar.layer = 16;
		Sprites.OverheatBarBack.layer = 16;

		Sprites.BurntTexture.layer = 16;
		Sprites.OverheatTexture.layer = 16;

		Sprites.ScoreBar.layer = 16;

		Sprites.FirstTwoPlayer.layer = 16;
		Sprites.SecondTwoPlayer.layer = 16;
		Sprites.FirstThreePlayer.layer = 16;
		Sprites.SecondThreePlayer.layer = 16;
		Sprites.ThirdThreePlayer.layer = 16;
		Sprites.FirstFourPlayer.layer = 16;
		Sprites.SecondFourPlayer.layer = 16;
		Sprites.ThirdFourPlayer.layer = 16;
		Sprites.FourthFourPlayer.layer = 16;

		Sprites.CrossHair.layer = 16;
		
		Sprites.RedPlusOne.layer = 16;
		Sprites.GoldPlusOne.layer = 16;
		
		Sprites.AbilityFill.layer = 16;
		

	}




	/// <summary>
	/// Public entry point; call it after ActivePlayers, Section and Points are set.
	/// FourPlayerHUDInitialize repeats the place reset and the layer move itself.
	/// </summary>
	public void InitializeHUD()
	{	

		// Immediately set the place to first. Just to be sure.
		CurrentPlace = 1;

		
		MoveHUDToLayer();
		FourPlayerHUDInitialize();

	}



	/// <summary>
	/// One-time layout: all badges are scaled alike and parked, then the first-place badge for the
	/// player count is shown, matching the reset of CurrentPlace to 1.
	/// </summary>
	void FourPlayerHUDInitialize()
	{
		CurrentPlace = 1;
	
		MoveHUDToLayer();
		
				
		Vector3 Place = Points.PlaceScale;
		
		Sprites.FirstTwoPlayer.transform.localScale = Place;
		Sprites.SecondTwoPlayer.transform.localScale = Place;
		Sprites.FirstThreePlayer.transform.localScale = Place;
		Sprites.SecondThreePlayer.transform.localScale = Place;
		Sprites.ThirdThreePlayer.transform.localScale = Place;
		Sprites.FirstFourPlayer.transform.localScale = Place;
		Sprites.SecondFourPlayer.transform.localScale = Place;
		Sprites.ThirdFourPlayer.transform.localScale = Place;
		Sprites.FourthFourPlayer.transform.localScale = Place;
		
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
		{
			Sprites.FirstTwoPlayer.transform.position = Points.PlaceScreenPos;
		}
		else if (ActivePlayers == 3)
		{
			Sprites.FirstThreePlayer.transform.position = Points.PlaceScreenPos;
		}
		else if (ActivePlayers == 4)
		{
			Sprites.FirstFourPlayer.transform.position = Points.PlaceScreenPos;
		}
		
		Sprites.CrossHair.transform.position = Points.CrossHairPos;
		Sprites.CrossHair.transform.localScale = Points.CrossHairScale;
		
		Sprites.ScoreBar.transform.position = Points.ScoreBoxPos;
		Sprites.ScoreBar.transform.localScale = Points.ScoreBoxScale;

		
		// One unit lower in z than the score bar, so the ability fill draws behind it.
		Sprites.AbilityFill.transform.position = Points.ScoreBoxPos - new Vector3(0.0f, 0.0f, 1.0f);
		Sprites.AbilityFill.transform.localScale = Points.ScoreBoxScale;

		// Stores the full ability fill size that UpdateAbilityBar scales from.
		OriginalAbilityScale = Sprites.AbilityFill.transform.localScale;

		
		// Both health bar sets share one set of Points values; the unused side is moved and scaled
		// to OffScreen.
		if (Section == 0 || Section == 1 || Section == 2 ||  Section == 4)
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
		

		// Overheat and burnt layout applies regardless of Section.
		Sprites.OverheatBar.transform.position = Points.OverheatFrontPos;
		Sprites.OverheatBar.transform.localScale = Points.OverheatFrontScale;

		Sprites.OverheatBarBack.transform.position = Points.OverheatBackPos;
		Sprites.OverheatBarBack.transform.localScale = Points.OverheatBackScale;

		Sprites.OverheatTexture.transform.position = Points.OverheatColorPos;
		Sprites.OverheatTexture.transform.localScale = Points.OverheatColorScale;

		Sprites.BurntTexture.transform.position = Points.BurntTexturePos;
		Sprites.BurntTexture.transform.localScale = Points.BurntTextureScale;
		
		
	}




	/// <summary>
	/// Disables the GUITexture components but keeps positions, so SetVisible restores the same
	/// layout. The +1 icons are not included here.
	/// </summary>
	public void SetInvisible()
	{
		Sprites.LeftHealthBar.GetComponent<GUITexture>().enabled  = false;
		Sprites.LeftHealthBarBack.GetComponent<GUITexture>().enabled = false;
		Sprites.RightHealthBar.GetComponent<GUITexture>().enabled = false;
		Sprites.RightHealthBarBack.GetComponent<GUITexture>().enabled = false;
		Sprites.HealthBarColor.GetComponent<GUITexture>().enabled = false;
		Sprites.OverheatBar.GetComponent<GUITexture>().enabled = false;
		Sprites.OverheatBarBack.GetComponent<GUITexture>().enabled = false;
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
		

		Sprites.AbilityFill.guiTexture.enabled = false;
		
	}
	
	/// <summary>
	/// Re-enables exactly the components SetInvisible disables.
	/// </summary>
	public void SetVisible()
	{
		Sprites.LeftHealthBar.GetComponent<GUITexture>().enabled  = true;
		Sprites.LeftHealthBarBack.GetComponent<GUITexture>().enabled = true;
		Sprites.RightHealthBar.GetComponent<GUITexture>().enabled = true;
		Sprites.RightHealthBarBack.GetComponent<GUITexture>().enabled = true;
		Sprites.HealthBarColor.GetComponent<GUITexture>().enabled = true;
		Sprites.OverheatBar.GetComponent<GUITexture>().enabled = true;
		Sprites.OverheatBarBack.GetComponent<GUITexture>().enabled = true;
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


	/// <summary>
	/// Prints Points and Section to the console, one value per print call.
	/// </summary>
	void PrintPoints()
	{
		print(Points.PlaceScreenPos);
		print(Points.PlaceScale);
		
		print(Points.HealthColorPos);
		print(Points.HealthColorScale);
		
		print(Points.HealthBackPos);
		print(Points.HealthBackScale);
		
		print(Points.HealthFrontPos);
		print(Points.HealthFrontScale);
		
		print(Points.OriginalHealthColorScale);
		print(Points.OriginalHealthColorPos);
		
		print(Points.OverheatFrontPos);
		print(Points.OverheatFrontScale);
		
		print(Points.OverheatBackPos);
		print(Points.OverheatBackScale);
		
		print(Points.OverheatColorPos);
		print(Points.OverheatColorScale);
		
		print(Points.BurntTexturePos);
		print(Points.BurntTextureScale);
		
		print(Points.MaxScaleOverheat);
		
		print(Points.ScoreBoxPos);
		print(Points.ScoreBoxScale);
		
		print(Section);
		
		print(Points.CrossHairPos);
		print(Points.CrossHairScale);
	}
}
