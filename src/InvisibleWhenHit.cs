/*
 * Hides every renderer on the object and its children, inactive ones included, for 1.5 seconds
 * each time an object with a BaseBullet hits it; a new hit restarts the count.
 */
using UnityEngine;

public class InvisibleWhenHit : MonoBehaviour
{
	float timer;
	SkinnedMeshRenderer[] skins;
	MeshRenderer[] meshs;
	
	// Use this for initialization
	void Start ()
	{
		skins = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		meshs = gameObject.GetComponentsInChildren<MeshRenderer>(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// While the timer is at or below zero, all renderers are re-enabled every frame.
		timer-=Time.deltaTime;
		if (timer <= 0)
		{
			foreach (SkinnedMeshRenderer skin in skins)
			{
				skin.enabled=true;
			}
			foreach (MeshRenderer mesh in meshs)
			{
				mesh.enabled=true;
			}
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.GetComponent<BaseBullet>() != null)
		{
			foreach (SkinnedMeshRenderer skin in skins)
			{
				skin.enabled=false;
			}
			foreach (MeshRenderer mesh in meshs)
			{
				mesh.enabled=false;
			}
			
			timer=1.5f;
		}
	}
}
