/*
 * Serves only as a data holder: six public lists of ModelsAndTypes entries, one per body part
 * slot, filled in the inspector, with empty Start and Update methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmallModelList : MonoBehaviour {

	public List<ModelsAndTypes> Head = new List<ModelsAndTypes>();
	
	public List<ModelsAndTypes> LeftArm = new List<ModelsAndTypes>();

	public List<ModelsAndTypes> RightGun = new List<ModelsAndTypes>();

	public List<ModelsAndTypes> Back = new List<ModelsAndTypes>();

	public List<ModelsAndTypes> InnerLegs = new List<ModelsAndTypes>();
	
	public List<ModelsAndTypes> OuterLegs = new List<ModelsAndTypes>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
