/*
 * Unlocks movement abilities by writing settings into the CustomCharacterController cached in
 * Start, so none of these methods may run before Start.
 */
using UnityEngine;

public class MovementUpgrades : MonoBehaviour
{
	CustomCharacterController CC;
	
	// Use this for initialization
	void Start ()
	{
		CC = gameObject.GetComponent<CustomCharacterController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void UnlockHoverJetpack()
	{
		CC.Jump.JetpackJump = true;
		CC.Jump.JetpackData.HoverJetpack = true;
		CC.Jump.ImmediateJump = false;
	}
	
	public void UnlockFlight()
	{
		CC.Move.ZeroGravMovement = true;
	}
	
	public void UnlockWallJump()
	{
		CC.Jump.WallJump = true;
	}
	
	/// <summary>
	/// Sets the jump count and its stored copy to the same value.
	/// </summary>
	public void SetNumberOfJumps (int Jumps)
	{
		CC.Jump.NumberOfJumps = Jumps;
		CC.Jump.StoredJumpNumber = Jumps;
	}
}
