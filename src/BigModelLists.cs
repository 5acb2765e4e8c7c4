using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Holds per-slot lists of model pairs with their upgrade type; no script reads them, and their
/// contents come from the inspector.
/// </summary>
public class BigModelLists : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public List<ModelsAndTypes> Head = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> Chest = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> LeftArm = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> RightArm = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> LeftGun = new List<ModelsAndTypes>();
	public List<ModelsAndTypes> RightGun = new List<ModelsAndTypes>();
}
