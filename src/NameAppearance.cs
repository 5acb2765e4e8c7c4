using UnityEngine;

/// <summary>
/// Drives the hit flash for one player. Colours only materials whose name contains the name of
/// SkinMaterial or FaceMaterial, so it depends on those names staying unique.
/// </summary>
public class NameAppearance : MonoBehaviour 
{
	/// <summary>
	/// Gets or sets the current players name.
	/// </summary>
	/// <value>The name of the player.</value>
	public string PlayerName = "Temp";
	public GameObject Skin;
	/// <summary>
	/// The skin material.
	/// </summary>
	public Material SkinMaterial;
	/// <summary>
	/// The face material.
	/// </summary>
	public Material FaceMaterial;

	/// <summary>
	/// The player color.
	/// </summary>
	public Color PlayerColor = Color.white;
	/// <summary>
	/// The color the player will flash to.
	/// </summary>
	public Color FlashColor = Color.red;
	/// <summary>
	/// only used when we set the player to the player color
	/// </summary>
	[System.NonSerialized]
	public bool DisplayingPlayerColor = true;
	/// <summary>
	/// The flash speed.
	/// </summary>
	public float FlashSpeed = 0.3f;
	/// <summary>
	/// The stored flash speed.
	/// </summary>
	[System.NonSerialized]
	public float StoredFlashSpeed = 0.3f;
	/// <summary>
	/// The flash time.
	/// </summary>
	public float FlashTime = 1f;
	/// <summary>
	/// The stored flash time.
	/// </summary>
	[System.NonSerialized]
	public float StoredFlashTime = 1f;
	/// <summary>
	/// is it hit by a bullet?
	/// </summary>
	[System.NonSerialized]
	public bool HitByBullet;

	/// <summary>
	/// Filled once in Start, so renderers added to the player later are never recoloured.
	/// </summary>
	SkinnedMeshRenderer[] SkinMeshes;
	MeshRenderer[] MeshRenders;

	void Start()
	{
		// Captures the Inspector values so each flash can reset its countdowns to them.
		StoredFlashTime = FlashTime;
		StoredFlashSpeed = FlashSpeed;
		SkinMeshes = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		MeshRenders = gameObject.GetComponentsInChildren<MeshRenderer>();

		// Colours the player straight away, so the first toggle in PlayerFlash starts from the
		// player colour.
		SetPlayerToPlayerColor();
	}

	void Update()
	{		
		// While this stays true the flash runs every frame; setting it again mid-flash does not
		// restart FlashTime.
		if(HitByBullet)
		{
			PlayerFlash();
		}
	}

	/// <summary>
	/// Player takes damage.
	/// </summary>
	void PlayerFlash()
	{
		// FlashTime counts down the whole flash; FlashSpeed counts down one colour swap. With 1
		// and 0.3 the colour toggles about three times before the reset.
		if(FlashTime > 0)
		{
			FlashTime -= Time.deltaTime;
			FlashSpeed -= Time.deltaTime;
			// The overshoot below zero is dropped on reset, so long frames stretch the swap
			// interval slightly.
			if(FlashSpeed < 0)
			{			
				if(!DisplayingPlayerColor)
				{
					SetPlayerToPlayerColor();
				}
				else if(DisplayingPlayerColor)
				{
					SetPlayerToHurtColor();
				}
				FlashSpeed = StoredFlashSpeed;
			}
		}
		else
		{
			// Once the time runs out, both counters go back to their stored values and the player
			// colour comes back, so the next hit starts a full flash.
			HitByBullet = false;
			FlashTime = StoredFlashTime;
			FlashSpeed = StoredFlashSpeed;
			SetPlayerToPlayerColor();
		}
	}

	public void SetPlayerToHurtColor()
	{
		foreach (SkinnedMeshRenderer item in SkinMeshes) 
		{
			// Reading materials gives this renderer its own material instances, so the tint
			// touches only this player and not the shared asset.
			Material[] materials = item.renderer.materials;
			
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial.name);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial.name);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = FlashColor;
					// Stays unchanged if no material matches, which leaves the toggle in
					// PlayerFlash stuck on one branch.
					DisplayingPlayerColor = false;
				}
			}
		}
		
		foreach (MeshRenderer item in MeshRenders) 
		{
			Material[] materials = item.renderer.materials;
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial.name);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial.name);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = FlashColor;
					DisplayingPlayerColor = false;
				}
			}
		}
	}
	public void SetPlayerToPlayerColor()
	{
		foreach (SkinnedMeshRenderer item in SkinMeshes) 
		{
			Material[] materials = item.renderer.materials;
			
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial.name);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial.name);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = PlayerColor;
					DisplayingPlayerColor = true;
				}
			}
		}
		
		foreach (MeshRenderer item in MeshRenders) 
		{
			Material[] materials = item.renderer.materials;
			for (int i = 0; i < materials.Length; i++) 
			{
				bool isSkinMat = false;
				if(SkinMaterial != null)
					isSkinMat = materials[i].name.Contains(SkinMaterial.name);
				
				bool isFaceMat = false;
				if(FaceMaterial != null)
					isFaceMat = materials[i].name.Contains(FaceMaterial.name);
				
				if(isSkinMat || isFaceMat)
				{
					materials[i].color = PlayerColor;
					DisplayingPlayerColor = true;
				}
			}
		}
	}
}
