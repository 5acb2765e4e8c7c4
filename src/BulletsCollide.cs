/*
 * Turns collisions back on between the firing player's bullet layer and the other three players'
 * bullet layers. The owner's PlayerNum picks the branch, and the layer names are "Bullet" plus
 * that number. Numbers other than 1–4 change nothing.
 */
using UnityEngine;

public class BulletsCollide : MonoBehaviour{
	public int num;

	void Start () {

		GameObject Owner = gameObject.GetComponent<BaseBullet>().Owner;
		// BaseBullet.Owner must already be set when Start runs, since the number is read from it.
		num = Owner.GetComponent<PlayerNumber>().PlayerNum;
		if(num == 1){
	        // Passing false to IgnoreLayerCollision re-enables collision between the two layers.
	        // The setting is global to the physics world and stays after this bullet is destroyed.
	        // For player 1, "Bullet1" is paired with Bullet2, Bullet3 and Bullet4.
	        Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet2"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet3"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet4"),false); 
		}
		else if(num == 2){
	        Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet1"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet3"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet4"),false); 
		}
		else if(num == 3){
	        Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet"+ num), LayerMask.NameToLayer("Bullet2"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet"+ num), LayerMask.NameToLayer("Bullet1"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet"+ num), LayerMask.NameToLayer("Bullet4"),false); 
		}
		else if(num == 4){
	        Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet2"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet3"),false); 
		    Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Bullet" + num), LayerMask.NameToLayer("Bullet1"),false); 
		}
		
	}
	// Update is called once per frame
	void Update () {

	}

	
}
