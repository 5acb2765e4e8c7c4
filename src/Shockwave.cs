/*
 * Grows the object's scale by 100 per second on each axis, destroying it once x passes 50.
 */
using UnityEngine;

public class Shockwave : MonoBehaviour{

	void Start () {
	}

	void Update () {
		float speed = 100 * Time.deltaTime;
		gameObject.GetComponent<Transform>().localScale += new Vector3(speed,speed,speed);
		if (gameObject.GetComponent<Transform>().localScale.x > 50){
			Destroy(gameObject);
		}
	}
}
