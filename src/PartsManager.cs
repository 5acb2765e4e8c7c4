/*
 * Gathers every PartType below this object, inactive ones included, and files each into one slot
 * list. It then tints that part's player-coloured materials by the player number from a
 * PlayerNumber component on the same object. The two material name strings shared by both steps
 * decide which materials get tinted.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartsManager : MonoBehaviour 
{
	public List<GameObject> Heads = new List<GameObject>();
	public List<GameObject> Chests = new List<GameObject>();
	public List<GameObject> LeftArms = new List<GameObject>();
	public List<GameObject> RightArms = new List<GameObject>();
	public List<GameObject> LeftGuns = new List<GameObject>();
	public List<GameObject> RightGuns = new List<GameObject>();
	public List<GameObject> Backs = new List<GameObject>();
	public List<GameObject> InnerLeftLegs = new List<GameObject>();
	public List<GameObject> InnerRightLegs = new List<GameObject>();
	public List<GameObject> OuterLeftLegs = new List<GameObject>();
	public List<GameObject> OuterRightLegs = new List<GameObject>();

	/// <summary>
	/// Matching is by substring, so both names also match Unity's renamed material copies such as
	/// "Player_Color (Instance)".
	/// </summary>
	string SkinMaterial = "Player_Color";
	string FaceMaterial = "Player_Color1";

	// Use this for initialization
	void Start () 
	{
		// Passing true also returns parts on disabled objects, so hidden parts are listed and
		// tinted too.
		PartType[] Parts = gameObject.GetComponentsInChildren<PartType>(true);

		foreach (var item in Parts) 
	{
			// Only the first flag set in this order counts, so a part with several flags lands in
			// one list; a part with no flag is neither listed nor tinted.
			if(item.Head)
			{
				Heads.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.Chest)
			{			
				Chests.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.LeftArm)
			{			
				LeftArms.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.RightArm)
			{			
				RightArms.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.LeftGun)
			{						
				LeftGuns.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.RightGun)
			{					
				RightGuns.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.Back)
			{					
				Backs.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.InnerLeftLeg)
			{					
				InnerLeftLegs.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.InnerRightLeg)
			{					
				InnerRightLegs.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.OuterLeftLeg)
			{					
				OuterLeftLegs.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}
			else if(item.OuterRightLeg)
			{					
				OuterRightLegs.Add(item.gameObject);
				SetMeshColor(item.gameObject);
			}

		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Picks one colour per player and writes it to each matching material on go and on its
	/// children.
	/// </summary>
	void SetMeshColor(GameObject go)
	{
		// A default Color is transparent black (0,0,0,0), which stays in place when PlayerNum is
		// outside 1 to 4.
		Color color = new Color();

		// Needs a PlayerNumber component on this object; if it is absent, GetComponent returns
		// null and reading PlayerNum throws.
		int which = gameObject.GetComponent<PlayerNumber>().PlayerNum;
		switch (which) 
		{
			case 1:
				color = Color.blue;
				break;
			case 2:
				color = Color.green;
				break;
			case 3:
				color = Color.yellow;
				break;
			case 4:
				color = Color.white;
				break;
		}

		SkinnedMeshRenderer[] SkinMeshes = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		MeshRenderer[] MeshRenders = go.GetComponentsInChildren<MeshRenderer>(true);
		SkinnedMeshRenderer SRend = go.GetComponent<SkinnedMeshRenderer>();
		MeshRenderer Mrend = go.GetComponent<MeshRenderer>();

		if(SRend != null)
		{
			// Reading materials gives this renderer its own copies, so the tint does not reach the
			// shared material asset or other players' parts.
			Material[] materials = SRend.renderer.materials;
			
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial);
				
				// For example, a material named "Player_Color1 (Instance)" matches and gets
				// recoloured, while one named "Metal" keeps its colour.
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = color;
				}
			}
		}
		if(Mrend != null)
		{
			Material[] materials = Mrend.renderer.materials;
			
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = color;
				}
			}
		}
		foreach (SkinnedMeshRenderer item in SkinMeshes) 
		{
			Material[] materials = item.renderer.materials;
			
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = color;
				}
			}
		}
		
		// The child arrays contain go's own renderers as well, so go's materials end with the same
		// colour as its children's.
		foreach (MeshRenderer item in MeshRenders) 
		{
			Material[] materials = item.renderer.materials;
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = color;
				}
			}
		}

	}

	public void CleanUpInactiveParts()
	{
	}
}
