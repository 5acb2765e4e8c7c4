/*
 * When started, even in edit mode, finds each object tagged "Explosion(Clone)". It shrinks it to
 * nothing, reparents it here, moves it far below, then destroys it at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CleanUpExplosions : MonoBehaviour{
	void Start(){
		GameObject[] explosions = GameObject.FindGameObjectsWithTag("Explosion(Clone)");
		for (int i = 0; i < explosions.Length; i++)
		{
			explosions[i].transform.localScale = new Vector3(0,0,0);
			explosions[i].gameObject.transform.parent = gameObject.transform;
			explosions[i].transform.position = new Vector3(0,-1000,0);
			DestroyImmediate(explosions[i].gameObject);
		}
	}
	void Update(){
	}
}
