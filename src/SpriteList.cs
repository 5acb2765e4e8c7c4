/*
 * Stores one inspector-filled list of SSPair records, each pairing an upgrade sprite with a script
 * name, description, pro and con text, a type id and per-slot chosen flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteList : MonoBehaviour {

	[System.Serializable]
	public class SSPair
	{
		public Sprite Image;
		public string Script;

		public string Description;

		public bool LeftArmChosen;
		public bool RightArmChosen;

		
		public bool LeftGunChosen;
		public bool RightGunChosen;

		public bool InnerLegChosen;
		public bool OuterLegChosen;

		/// <summary>
		/// Unlike the other flags, this one starts true.
		/// </summary>
		public bool HeadNotChosen = true;

		public UpgradesEnums.UpgradeIds Type;

		public string Pro;
		public string Con;
		
	}

	public List<SSPair> SpriteAndScript = new List<SSPair>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
