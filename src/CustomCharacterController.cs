using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (PlayerNumber))]
[RequireComponent (typeof (CollisionManager))]
public class CustomCharacterController : MonoBehaviour
{
	[System.NonSerialized] public bool BuyMenuUp;
	[System.NonSerialized] public Color PlayerColor;
	[System.NonSerialized] public Color FlashColor;

	[System.NonSerialized] public PlayerNumber PN;
	[System.NonSerialized] public CollisionManager CM;

	Rigidbody RB; // Reference for the character component below.	
	[System.NonSerialized] public int PlayerNumber;

	[System.NonSerialized] public Animator [] Anim;
	[System.NonSerialized] public bool AnimatorSet;
	List<AudioClip> JumpSounds;
	SoundFXManager SFX;

	[System.NonSerialized] public bool BeingCreated = true;
	
	[System.Serializable]
	public class Jetpack : System.Object
	{
		/// <summary>
		/// Hover overrides slow descent; Start clears SlowDecentJetpack when both are set.
		/// </summary>
		public bool HoverJetpack; // If true, this will allow the player to float up forever until jetpack is empty
		public bool SlowDecentJetpack;

		[System.NonSerialized] public bool InitialJetpackJump = true;

		public float SlowDecentVelocity = 1f;
		public float JetpackCapacity = 100; // The amount of fuel the (jetpack) jump has.
		public float JetpackEmptySpeed = .5f;
		public float JetPackFillSpeed = .5f;
		[System.NonSerialized] public float StoredJetpackCapacity = 100;
	}

	[System.Serializable]
	public class Movement : System.Object
	{
		public float AirFriction;

		public bool ZeroGravMovement = false;

		[SerializeField]
		public float GroundMoveSpeed = 1f;
		public float AirMoveSpeed = .5f;
		public float MaxSpeed = 10f; // The maximum speed that the character can achieve. Used to cap x/z velocity.
		public float GroundFriction = .9f;
	}

	[System.Serializable]
	public class Looking : System.Object
	{
		public bool InvertY;
		public bool InvertX;
		public float XSensitivity = 30f;
		public float YSensitivity = 30f;
	}
	
	[System.Serializable]
	public class Jumping : System.Object
	{
		public bool WallJump; // If true, jumps are restored when touching walls.
		public bool JetpackJump; // If true, allows you to hold the jump button to jump upwards.
	
		[System.NonSerialized] public bool InAir; // If true, the character is in the air. Keeps them from double jumping after double jumps.
		public float JumpVelocity = 10f; // Velocity of the jump. Static, for now.
		public bool ImmediateJump = true; // If true, the character can jump instantly, once per NumberOfJumps.
		public int NumberOfJumps = 1; // The number of jumps the character is allowed before double jump runs out.
		public Jetpack JetpackData = new Jetpack ();
		[System.NonSerialized] public int StoredJumpNumber = 1;  // Stores the number of jumps so that it can be used when the jumps run out.
		[System.NonSerialized] public float InAirTimer = 1; // Amount of time to set the character to in the air once jumping, so collision detection (setting him to !inair) doesn't immediately set him to that.
	}
	
	public CustomCharacterController.Movement Move = new CustomCharacterController.Movement (); // Stores all movement variables (that the user can change).
	public CustomCharacterController.Jumping Jump = new CustomCharacterController.Jumping (); // Stores all jumping variables (that the user can change).
	public CustomCharacterController.Looking Look = new CustomCharacterController.Looking ();

	public static bool MenusAreUp = false;

    public StateMachineController SM;

	void Start ()
	{
		SFX = gameObject.GetComponent<SoundFXManager> ();

		MenusAreUp = false;

		JumpSounds = new List<AudioClip> ();
		JumpSounds.Add (SFX.Jump1);
		JumpSounds.Add (SFX.Jump2);

		PN = gameObject.GetComponent<PlayerNumber> ();
		CM = gameObject.GetComponent<CollisionManager> ();

		PlayerNumber = PN.PlayerNum;
		// Stored copies of jump count and fuel are taken from inspector values here and later used
		// as the refill targets.
		Jump.StoredJumpNumber = Jump.NumberOfJumps;
		Jump.JetpackData.StoredJetpackCapacity = Jump.JetpackData.JetpackCapacity;

		RB = gameObject.GetComponent<Rigidbody> ();

		if (RB == null)
		{
			RB = gameObject.GetComponentInChildren <Rigidbody> ();
		}

		// Turn off all inheriting jetpacks if normal jump is on, otherwise make sure jetpack is on
		if (Jump.ImmediateJump)
		{
			Jump.JetpackJump = false;
		} else if (!Jump.ImmediateJump)
		{
			Jump.JetpackJump = true;
		}

		if (Jump.JetpackData.HoverJetpack)
		{
			Jump.JetpackData.SlowDecentJetpack = false;
		}

		// Friction can't be above 1
		if (Move.AirFriction > 1)
		{
			Move.AirFriction = 1;
		}

		if (Move.GroundFriction > 1)
		{
			Move.GroundFriction = 1;
		}

        SM = gameObject.GetComponent<StateMachineController>();
	}

	void Update ()
	{
		// No input, friction or velocity cap runs while spawning, paused, between rounds or on the
		// victory screen.
		if (BeingCreated)
			return;

		if (PauseManager.GamePaused)
			return;

		if (RoundTimer.GlobalBetweenRound)
			return;

		if (NewVictoryScript.OnVictoryScreen)
			return;

		ApplyFriction();

		if (!MenusAreUp)
		{
			BuyMenuUp = false;

			JoystickInput ();
			JumpInput();
		} else
		{
			if (!NewVictoryScript.OnVictoryScreen && AnimatorSet)
			{
				for (int i = 0; i < Anim.Length; ++i)
				{
					if (Anim [i].runtimeAnimatorController == null)
						continue;
					Anim [i].SetBool ("Jumping",  false);
					Anim [i].SetBool ("Walking",  false);
					Anim [i].SetBool ("Turning",  false);
				}
			}
			BuyMenuUp = true;
		}

		CapVelocity ();
	}
	
	void ApplyFriction ()
	{
		if (Jump.InAir)
		{
			if (Move.AirFriction != 0)
			{
				// Example: AirFriction 0.1 keeps 90% of x and z speed each frame; y is untouched
				// so gravity is unaffected.
				Vector3 Friction = RB.velocity;
				Friction.x *= 1f - Move.AirFriction;
				Friction.z *= 1f - Move.AirFriction;

				RB.velocity = Friction;
			}
		} else
		{
			if (Move.GroundFriction != 0)
			{
				Vector3 Friction = RB.velocity;
				Friction.x *= 1f - Move.GroundFriction;
				Friction.z *= 1f - Move.GroundFriction;

				RB.velocity = Friction;
			}
		}
	}

	void JoystickInput ()
	{
		// Only players 1 to 4 have input axes named with their number suffix.
		if (PlayerNumber > 0 && PlayerNumber < 5)
		{
			string Horizontal = "Horizontal" + PlayerNumber;
			string Vertical = "Vertical" + PlayerNumber;
			
			Vector3 moveVector = Vector3.zero;


			if (!Move.ZeroGravMovement)
			{ 
				moveVector = new Vector3 (Input.GetAxis (Horizontal), 0, Input.GetAxis (Vertical));
			} else
			{
				moveVector = new Vector3 (Input.GetAxis (Horizontal), 0, Input.GetAxis (Vertical));
			}

            // A pending move from the state machine replaces stick input for this frame and is
            // consumed.
            if (SM.move)
            {
                moveVector = SM.moveVec;
                SM.move = false;
            }
            
            
			// Keyboard buttons are a fallback for player 1 only and apply when the stick gives no
			// input.
			if (moveVector == Vector3.zero)
			{
				if (PlayerNumber == 1)
				{
					if (!Move.ZeroGravMovement)
					{
						if (Input.GetButton ("Left")) {moveVector.x--;}
						if (Input.GetButton ("Right")) {moveVector.x++;}
						if (Input.GetButton ("Up")) {moveVector.z++;}
						if (Input.GetButton ("Down")) {moveVector.z--;}
					} else
					{	
						if (Input.GetButton ("Left")) {moveVector.x--;}
						if (Input.GetButton ("Right")) {moveVector.x++;}
						if (Input.GetButton ("Up")) {moveVector.z++;}
						if (Input.GetButton ("Down")) {moveVector.z--;}
					}
				}
			}
			
			if (moveVector != Vector3.zero)
			{
				if (!NewVictoryScript.OnVictoryScreen && AnimatorSet)
				{
					for (int i = 0; i < Anim.Length; ++i)
					{
						if (Anim [i].runtimeAnimatorController == null)
							continue;
						Anim [i].SetBool ("Walking",  true);
					}
				}
				// Normalises the direction then squares the clamped magnitude, giving a curved
				// response: a half-tilted stick (0.5) yields 0.25 of full speed, and diagonal keys
				// (magnitude about 1.41) clamp to 1.
				float inputMagnitude = moveVector.magnitude;
				moveVector /= inputMagnitude;
				inputMagnitude = Mathf.Min (1, inputMagnitude);
				inputMagnitude *= inputMagnitude;
				moveVector *= inputMagnitude;
				// The argument means "not moving", so false is passed while there is input.
				SetMovingDependents (false);
			} else
			{
				if (!NewVictoryScript.OnVictoryScreen && AnimatorSet)
				{
					for (int i = 0; i < Anim.Length; ++i)
					{
						if (Anim [i].runtimeAnimatorController == null)
							continue;
						Anim [i].SetBool ("Walking",  false);
					}
				}
				SetMovingDependents (true);
			}

			if (!Jump.InAir)
			{
				moveVector *= Move.GroundMoveSpeed;
			} else
			{
				moveVector *= Move.AirMoveSpeed;
			}
			
			Quaternion rotation = gameObject.transform.rotation;
			
			if (Move.ZeroGravMovement)
			{
				// In zero gravity, movement follows the third child's rotation and keeps its
				// vertical part; otherwise y is flattened so walking cannot lift the player.
				rotation = gameObject.transform.GetChild (2).rotation;
			}
				
			moveVector = rotation * moveVector;
			
			if (!Move.ZeroGravMovement)
			{
				moveVector.y = 0;
			}
			
			// Speed is added every frame, so friction and CapVelocity are what keep it bounded.
			RB.velocity += moveVector;
		}
	}

	void JumpInput ()
	{
		if (!Move.ZeroGravMovement && PlayerNumber > 0 && PlayerNumber < 5)
		{
			// ImmediateJump and zero-gravity mode disable all jump input.
			string Jump1 = "A" + PlayerNumber;

			if (Jump.ImmediateJump)
			{
				if (Jump.NumberOfJumps > 0) // If the number of jumps is greater than zero, and the jump button is pressed, then jump (instantly, rather than using a sustained press).
				{
					if (Input.GetButtonDown (Jump1))
					{
						InstantJump ();
						// Decremented after jumping; refilled only by EnterCollisionJump.
						Jump.NumberOfJumps--;
					}
				}
			} else if (Jump.JetpackJump)
			{ // If the normal jump is off, have the player sustain the jump button down to start an upwards movement.
				if (Input.GetButton (Jump1))
				{
					if (Jump.JetpackData.HoverJetpack)
					{
						HoverJetpackJump ();
					} else if (Jump.JetpackData.SlowDecentJetpack)
					{
						SlowDecentJetpackJump ();
					} else if (Jump.JetpackData.JetpackCapacity > 0)
					{
						// The plain jetpack pushes with a force each frame while fuel lasts,
						// unlike hover and slow descent, which set velocity directly.
						RB.AddForce (new Vector3 (0, Jump.JumpVelocity, 0));
						Jump.JetpackData.JetpackCapacity -= Jump.JetpackData.JetpackEmptySpeed;
					}
				} else
				{
					if (Jump.JetpackData.HoverJetpack)
					{
						// Releasing the button restores gravity that HoverJetpackJump turned off.
						RB.useGravity = true;
					}
				}
			}
		}
	}

	public void InstantJump ()
	{
		Vector3 JumpVector = RB.velocity;
		// Replaces rather than adds vertical speed, so a double jump while falling still gives the
		// full jump height.
		JumpVector.y = Jump.JumpVelocity;
		RB.velocity = JumpVector;

		if (!NewVictoryScript.OnVictoryScreen && AnimatorSet)
		{
			for (int i = 0; i < Anim.Length; ++i)
			{
				if (Anim [i].runtimeAnimatorController == null)
					continue;
				Anim [i].SetBool ("Jumping",  true);
			}
		}

		Jump.InAirTimer = 1;

		SFX.Source.PlayOneShot (JumpSounds [Random.Range (0, JumpSounds.Count)]);
	}

	void HoverJetpackJump ()
	{
		if (Jump.JetpackData.InitialJetpackJump && !Jump.InAir)
		{
			InstantJump ();
			Jump.JetpackData.InitialJetpackJump = false;
		} else if (RB.velocity.y <= 0 && Jump.JetpackData.JetpackCapacity > 0)
		{
			RB.useGravity = false;
			Vector3 JumpVector = RB.velocity;
			JumpVector.y = 0;
			RB.velocity = JumpVector;
			Jump.JetpackData.JetpackCapacity -= Jump.JetpackData.JetpackEmptySpeed;
		}
	}
	
	void SlowDecentJetpackJump ()
	{
		if (Jump.JetpackData.InitialJetpackJump && !Jump.InAir)
		{
			InstantJump ();
			Jump.JetpackData.InitialJetpackJump = false;
		} else if (RB.velocity.y < -Jump.JetpackData.SlowDecentVelocity && Jump.JetpackData.JetpackCapacity > 0)
		{
			Vector3 JumpVector = RB.velocity;
			JumpVector.y = -Jump.JetpackData.SlowDecentVelocity;
			RB.velocity = JumpVector;
			Jump.JetpackData.JetpackCapacity -= Jump.JetpackData.JetpackEmptySpeed;
		}
	}

	/// <summary>
	/// Caps the amount of x, y and z velocity that the character can achieve.
	/// </summary>
	void CapVelocity ()
	{
		Vector3 Temp = RB.velocity;
		
		// Each axis is clamped on its own, so the diagonal speed can reach MaxSpeed times the
		// square root of 3.
		if (Temp.x > Move.MaxSpeed)
		{
			Temp.x = Move.MaxSpeed;
		}
		if (Temp.x < -Move.MaxSpeed)
		{
			Temp.x = -Move.MaxSpeed;
		}
		if (Temp.y > Move.MaxSpeed)
		{
			Temp.y = Move.MaxSpeed;
		}
		if (Temp.y < -Move.MaxSpeed)
		{
			Temp.y = -Move.MaxSpeed;
		}
		if (Temp.z > Move.MaxSpeed)
		{
			Temp.z = Move.MaxSpeed;
		}
		if (Temp.z < -Move.MaxSpeed)
		{
			Temp.z = -Move.MaxSpeed;
		}

		// To make it work at all, I must update after ALL of the changes made.
		RB.velocity = Temp;
	}

	/// <summary>
	/// Sets moving to each of the dependent scripts, notifying them of whether the player is moving or not.
	/// </summary>
	/// <param name="notMoving">If set to <c>true</c> the player is not moving.</param>
	void SetMovingDependents (bool notMoving)
	{
		// Each listener is optional; only the components present receive the flag.
		if (gameObject.GetComponent <BRB> ())
		{
			gameObject.GetComponent <BRB> ().SetNotMoving (notMoving);
		}
		if (gameObject.GetComponent <Sprinter> ())
		{
			gameObject.GetComponent <Sprinter> ().SetNotMoving (notMoving);
		}
		if (gameObject.GetComponent <BigFoot> ())
		{
			gameObject.GetComponent<BigFoot> ().SetNotMoving (notMoving);
		}
	}

	public void ReConnectAnimationControllers ()
	{
		// Must be called before animators are driven; AnimatorSet gates all Anim access.
		Anim = gameObject.GetComponentsInChildren <Animator> ();
		AnimatorSet = true;
	}
}
