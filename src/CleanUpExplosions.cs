using UnityEngine;

/// <summary>
/// Runs in the editor as well, so objects with this tag are destroyed in edit mode too.
/// </summary>
[ExecuteInEditMode]
public class CleanUpExplosions : MonoBehaviour{
	void Start(){
		GameObject[] p1Explosions = GameObject.FindGameObjectsWithTag("Explosion(Clone)");
		for (int i = 0; i < p1Explosions.Length; i++)
		{
			// Each match is hidden, reparented and moved far below the level before
			// DestroyImmediate removes it in the same frame.
			p1Explosions[i].transform.localScale = new Vector3(0,0,0);
			p1Explosions[i].gameObject.transform.parent = gameObject.transform;
			p1Explosions[i].transform.position = new Vector3(0,-1000,0);
			DestroyImmediate(p1Explosions[i].gameObject);
		}
	}
	void Update(){
	}
}
