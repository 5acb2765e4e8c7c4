/*
 * Holds six lists of ModelsAndTypes, one per body slot, filled through the inspector as public
 * serialized fields; Start and Update do nothing, so the component only stores data.
 */
using UnityEngine;
using System.Collections.Generic;
public class MediumModelList : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public List<ModelsAndTypes> Head = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> Chest = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> LeftArm = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> RightGun = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> Back = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> InnerLeg = new List<ModelsAndTypes>();
}
