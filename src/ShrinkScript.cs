/*
 * Shrinks the object by 0.002 scale per frame, not per second, until x reaches 1, then removes
 * itself.
 */
using UnityEngine;

public class ShrinkScript : MonoBehaviour{
 
	void Start (){
	}

	void Update () {
		if (gameObject.GetComponent<Transform>().localScale.x > 1.0f){
			gameObject.GetComponent<Transform>().localScale -= new Vector3(0.002f,0.002f,0.002f);
		}else{
		Destroy(gameObject.GetComponent<ShrinkScript>() );
		}
	}
}
