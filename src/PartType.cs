/*
 * Marks a part object with flags naming the body slot it fills, plus an upgrade id; a parts
 * manager sorts parts into slot lists by these flags.
 */
using UnityEngine;

public class PartType : MonoBehaviour {

	public bool Head = false;
	public bool Chest = false;
	public bool LeftArm = false;
	public bool RightArm = false;
	public bool LeftGun = false;
	public bool RightGun = false;
	public bool Back = false;
	public bool InnerLeftLeg = false;
	public bool InnerRightLeg = false;
	public bool OuterLeftLeg = false;
	public bool OuterRightLeg = false;
	public UpgradesEnums.UpgradeIds Power;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
