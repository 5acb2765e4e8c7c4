/*
 * Turns a player's view from that player's joystick axes each frame. Horizontal input yaws the
 * Body object, and vertical input pitches this transform together with the neck and any shoulders
 * within clamped limits. Sensitivity and inversion are read again from the
 * CustomCharacterController on Body every frame. Update does nothing while paused, between rounds
 * or on the victory screen. Start records initial local rotations that ResetRotation restores.
 */
using UnityEngine;

#pragma warning disable 0162
#pragma warning disable 0618
[AddComponentMenu("Camera-Control/Joystick Look")]
public class JoystickLook : MonoBehaviour
{	
	
	/// <summary>
	/// Selects the branch Update takes: both axes, yaw only, or pitch only.
	/// </summary>
	public enum RotationAxes { JoystickXAndY = 0, JoystickX = 1, JoystickY = 2}
	public RotationAxes axes = RotationAxes.JoystickXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	/// <summary>
	/// Pitch limits in degrees for the accumulated rotationY.
	/// </summary>
	public float minimumY = -60F;
	public float maximumY = 60F;
	
   /// <summary>
   /// Set from Body's PlayerNumber in Start; it forms axis names such as Joystick X2.
   /// </summary>
   float PlayerNum = 1;	
   [System.NonSerialized]
   public bool InvertYAxis = false;
   [System.NonSerialized]
   public bool InvertXAxis = false;
	[System.NonSerialized]
	public float rotationY = 0F;
   /// <summary>
   /// While true, a random 0.1 is added to or subtracted from each stick value every frame.
   /// </summary>
   public bool Spin = false;

   public GameObject Neck;
   public GameObject Body;
   public GameObject Cam;
   public GameObject FrontLeftShoulder;
   public GameObject BackLeftShoulder;
   public GameObject FrontRightShoulder;
   public GameObject BackRightShoulder;
   CustomCharacterController CCM;
   Quaternion MyInitialRotation;
   Quaternion FLShoulderInitRot;
   Quaternion FRShoudlerInitRot;
   Quaternion BLShoulderInitRot;
   Quaternion BRShoulderInitRot;
   Quaternion NeckInitialRot;
   /// <summary>
   /// Dead zone: stick values strictly between -0.02 and 0.02 count as zero.
   /// </summary>
   float wiggleX = 0.02f;
   float wiggleY = 0.02f;
	
	void Update ()
	{
		if(PauseManager.GamePaused)
			return;
		if(RoundTimer.GlobalBetweenRound)
			return;
		if(NewVictoryScript.OnVictoryScreen)
			return;
		// Only players 1 to 4 are handled.
		if(PlayerNum > 0 && PlayerNum < 5)
		{

		   // These overwrite the inspector values every frame.
		   sensitivityX = CCM.Look.XSensitivity;	
		   sensitivityY = CCM.Look.YSensitivity;
		   InvertXAxis = CCM.Look.InvertX;
		   InvertYAxis = CCM.Look.InvertY; 

		   string joystickXString = "Joystick X" + PlayerNum; //reading from controller 
		   string joystickYString = "Joystick Y" + PlayerNum;

			if (axes == RotationAxes.JoystickXAndY)
			{
				
				float rotationX = Input.GetAxis (joystickXString);
				// Player 1 also reads the A and D buttons, each shifting the stick value by 0.1.
				if(PlayerNum == 1)
				{
				   if(Input.GetButton("A"))
						rotationX -= 0.1f;
				   if(Input.GetButton("D"))
						rotationX += 0.1f;
				}
				if(rotationX < wiggleX && rotationX > -wiggleX)
					rotationX = 0.0f;
				int Random2;
				Random2 = Random.Range(0, 2);
				if(Spin && Random2 == 1)
				 rotationX += 0.1f;
				else if(Spin)
				 rotationX -= 0.1f;
				if(InvertXAxis)
					rotationX *= -1;
				// Yaw in degrees added to Body this frame; for example, stick 0.5 at sensitivity
				// 15 gives 7.5.
				float YValue = rotationX * sensitivityX;
				
				float rotationY = Input.GetAxis (joystickYString);
				if(PlayerNum == 1)
				{
				   if(Input.GetButton("W"))
						rotationY -= 0.1f;
				   if(Input.GetButton("S"))
						rotationY += 0.1f;
				}
				if(rotationY < wiggleY && rotationY > -wiggleY)
					rotationY = 0.0f;
				int Random3;
				Random3 = Random.Range(0, 2);
				if(Spin && Random3 == 1)
				 rotationY += 0.1f;
				else if(Spin)
				 rotationY -= 0.1f;
				// ZValue ends as the old pitch minus the clamped new pitch, so only the change the
				// clamp allows is applied. Example: pitch 50 plus stick 0.5 at sensitivity 15
				// gives 57.5, clamped to 60. ZValue is then -10, and the code below rotates by 10
				// degrees.
				float ZValue = this.rotationY;
				this.rotationY += rotationY * sensitivityY;
				
				if(!InvertYAxis)
					this.rotationY = Mathf.Clamp (this.rotationY, minimumY, maximumY);
				else
				{
				    // With inversion the range is mirrored to run from -maximumY to -minimumY,
				    // which with the defaults is still -60 to 60.
				    float negmaximumY = -maximumY;
				    float negminimumY = -minimumY;
					this.rotationY = Mathf.Clamp (this.rotationY, negmaximumY, negminimumY);
				}
				
				ZValue -= this.rotationY;

				if(!InvertYAxis)
				{
					// The neck and any present shoulders turn about this transform's right axis by
					// the same angle.
					transform.localEulerAngles = transform.localEulerAngles + new Vector3(-ZValue, 0, 0);
					if(FrontLeftShoulder != null)
						FrontLeftShoulder.transform.RotateAround(FrontLeftShoulder.transform.position, transform.right, -ZValue);
					if(BackLeftShoulder != null)
						BackLeftShoulder.transform.RotateAround(BackLeftShoulder.transform.position, transform.right, -ZValue);
					if(FrontRightShoulder != null)
						FrontRightShoulder.transform.RotateAround(FrontRightShoulder.transform.position, transform.right, -ZValue);
					if(BackRightShoulder != null)
						BackRightShoulder.transform.RotateAround(BackRightShoulder.transform.position, transform.right, -ZValue);
					Neck.transform.RotateAround(Neck.transform.position, transform.right, -ZValue);

					Body.transform.localEulerAngles = Body.transform.localEulerAngles + new Vector3(0, YValue, 0);
				} 
				else if(InvertYAxis)
				{
					// Inverted input applies the pitch change with the opposite sign.
					transform.localEulerAngles = transform.localEulerAngles + new Vector3(ZValue, 0, 0);
					if(FrontLeftShoulder != null)
						FrontLeftShoulder.transform.RotateAround(FrontLeftShoulder.transform.position, transform.right, ZValue);
					if(BackLeftShoulder != null)
						BackLeftShoulder.transform.RotateAround(BackLeftShoulder.transform.position, transform.right, ZValue);
					if(FrontRightShoulder != null)
						FrontRightShoulder.transform.RotateAround(FrontRightShoulder.transform.position, transform.right, ZValue);
					if(BackRightShoulder != null)
						BackRightShoulder.transform.RotateAround(BackRightShoulder.transform.position, transform.right, ZValue);
					Neck.transform.RotateAround(Neck.transform.position, transform.right, ZValue);

					Body.transform.localEulerAngles = Body.transform.localEulerAngles + new Vector3(0, YValue, 0);
				}

				// Each animator that has a controller gets its Turning flag set by whether any yaw
				// was applied this frame.
				if(YValue != 0)
				{
					if(!NewVictoryScript.OnVictoryScreen)
					{
						if(CCM.AnimatorSet)
						{
							for(int i = 0; i < CCM.Anim.Length; i++)
							{
								if(CCM.Anim[i].runtimeAnimatorController == null)
									continue;
								CCM.Anim[i].SetBool("Turning", true);	
							}
						}
					}
				}
				else
				{
					if(!NewVictoryScript.OnVictoryScreen)
					{
						if(CCM.AnimatorSet)
						{
							for(int i = 0; i < CCM.Anim.Length; i++)
							{
								if(CCM.Anim[i].runtimeAnimatorController == null)
									continue;
								CCM.Anim[i].SetBool("Turning", false);
							}
						}
					}
				}
			}
			else if (axes == RotationAxes.JoystickX)
			{
				// Yaw-only mode rotates this transform itself; the player 1 buttons and Spin do
				// not apply here.
				float rotationX = Input.GetAxis (joystickXString);

				if(rotationX < wiggleX && rotationX > -wiggleX)
					rotationX = 0.0f;
				
				transform.Rotate (0, rotationX * sensitivityX, 0);		
			}
			else
			{
			
				float rotationY = Input.GetAxis (joystickYString); 
				
				if(rotationY < wiggleY && rotationY > -wiggleY)
					rotationY = 0.0f;
				
				// Pitch-only mode sets the x angle outright from the clamped total, negated when
				// inverted.
				this.rotationY += rotationY * sensitivityY; 
				this.rotationY = Mathf.Clamp (this.rotationY, minimumY, maximumY); //limit the values
				
				if(InvertYAxis)
					transform.localEulerAngles = new Vector3 (-this.rotationY, transform.localEulerAngles.y, 0); 
				else
					transform.localEulerAngles = new Vector3 (this.rotationY, transform.localEulerAngles.y, 0); 
			}
		}
	}
	
	void Start ()
	{
		// Neck is required; shoulders are optional and skipped when unset.
		PlayerNum = Body.gameObject.GetComponent<PlayerNumber>().PlayerNum;
        CCM =  Body.gameObject.GetComponent<CustomCharacterController>();
        MyInitialRotation = (this.gameObject.transform.localRotation);
        if(FrontLeftShoulder != null)
        	FLShoulderInitRot = FrontLeftShoulder.transform.localRotation;
        if(BackLeftShoulder != null)
        	BLShoulderInitRot = BackLeftShoulder.transform.localRotation;
        if(FrontRightShoulder != null)
        	FRShoudlerInitRot = FrontRightShoulder.transform.localRotation;
        if(BackRightShoulder != null)
        	BRShoulderInitRot = BackRightShoulder.transform.localRotation;
        NeckInitialRot = Neck.transform.localRotation;
	}

	/// <summary>
	/// Restores this transform, the shoulders and the neck to their Start rotations and zeroes the
	/// pitch total; Body's yaw is left unchanged.
	/// </summary>
	public void ResetRotation()
	{
		this.gameObject.transform.localRotation = MyInitialRotation;
        if(FrontLeftShoulder != null)
        	FrontLeftShoulder.transform.localRotation = FLShoulderInitRot;
        if(BackLeftShoulder != null)
        	BackLeftShoulder.transform.localRotation = BLShoulderInitRot;
        if(FrontRightShoulder != null)
        	FrontRightShoulder.transform.localRotation = FRShoudlerInitRot;
        if(BackRightShoulder != null)
        	BackRightShoulder.transform.localRotation = BRShoulderInitRot;
        Neck.transform.localRotation = NeckInitialRot;
        rotationY = 0;
	}
}
