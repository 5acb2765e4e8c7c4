/*
 * Pushes the Rigidbody upward by launchperframe every frame until launchtimer (1.5 s) runs out,
 * then removes itself.
 */
using UnityEngine;

public class LaunchScript : MonoBehaviour{
	
	public float launchtimer = 1.5f;
	public float launchperframe = 100f;
    
	void Start () {
	}

	void Update () {
		launchtimer -= Time.deltaTime;
		if (launchtimer >0){
		gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0,launchperframe,0));
		}else{
		Destroy(gameObject.GetComponent<LaunchScript>() );
		}
	}
}
