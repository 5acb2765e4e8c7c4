/*
 * Turns one activated bullet into three. Start clones the bullet's GameObject twice and strips
 * TripleShot from each clone. It copies WM and Owner across, makes each clone ignore the firer's
 * active colliders, and turns the clones by the negative and positive spread.
 */
using UnityEngine;

//If you want more spread just change the Max line to a larger number. 
public class TripleShot : MonoBehaviour
{
		// Use this for initialization
	
		public float maxspreadX = 0f;
		public float maxspreadY = 3f;
		private Vector3 temp;
		private BaseBullet Bullet;
		void Start ()
		{
		Bullet = gameObject.GetComponent<BaseBullet>();
		
		// A bullet that is not activated stays single.
		if(!Bullet.Activated)
			return;
			
				GameObject PowerUpBullet = Instantiate (gameObject, transform.position, transform.rotation) as GameObject;
				Destroy (PowerUpBullet.GetComponent<TripleShot> ());
		    	BaseBullet PowerUpScript = PowerUpBullet.GetComponent<BaseBullet>();
		PowerUpScript.WM = Bullet.WM;
		PowerUpScript.Owner = Bullet.Owner;
		// Only colliders that are active in the hierarchy get IgnoreCollision against the clone.
		for(int i = 0; i < Bullet.WM.Data.Colliders.Length; ++i)
		{
			if(Bullet.WM.Data.Colliders[i].gameObject.activeInHierarchy)
				Physics.IgnoreCollision(PowerUpBullet.collider, Bullet.WM.Data.Colliders[i]);
		}
		
				// With the defaults (X 0, Y 3), one clone turns -3 degrees and the other +3
				// degrees about its local Y, one on each side of the original.
				PowerUpBullet.transform.Rotate (new Vector3 (-maxspreadX, -maxspreadY, 0));
				PowerUpBullet = Instantiate (gameObject, transform.position, transform.rotation) as GameObject;
		PowerUpScript = PowerUpBullet.GetComponent<BaseBullet>();
				Destroy (PowerUpBullet.GetComponent<TripleShot> ());
		PowerUpScript.WM = Bullet.WM;
		PowerUpScript.Owner = Bullet.Owner;
		for(int i = 0; i < Bullet.WM.Data.Colliders.Length; ++i)
		{
			if(Bullet.WM.Data.Colliders[i].gameObject.activeInHierarchy)
				Physics.IgnoreCollision(PowerUpBullet.collider, Bullet.WM.Data.Colliders[i]);
		}
		
				PowerUpBullet.transform.Rotate (new Vector3 (maxspreadX, maxspreadY, 0));
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
