/*
 * Splits one bullet into two on start. The clone loses its DoubleShot and TripleShot so it does
 * not split again. It shares the weapon manager and owner, and ignores the shooter's colliders.
 */
using UnityEngine;

public class DoubleShot : MonoBehaviour{
	Vector3 temp;
	BaseBullet Bullet;
	public float maxspreadX = 2;
	public float maxspreadY;

	// Use this for initialization
	void Start (){
        Bullet = gameObject.GetComponent<BaseBullet>();

        GameObject newobject = Instantiate(gameObject, transform.position, transform.rotation) as GameObject;

		Destroy(newobject.GetComponent<DoubleShot>()) ;

		if (newobject.GetComponent<TripleShot>()){
		Destroy(newobject.GetComponent<TripleShot>()) ;
		}	   

        BaseBullet newobjscript = newobject.GetComponent<BaseBullet>();
        newobjscript.WM = Bullet.WM;
        newobjscript.Owner = Bullet.Owner;
        //ignore col of player
        for (int i = 0; i < Bullet.WM.Data.Colliders.Length; i++)
        {
            Physics.IgnoreCollision(newobject.collider, Bullet.WM.Data.Colliders[i]);
        }

		//rotates
		newobject.transform.Rotate(new Vector3(-maxspreadX,-maxspreadY,0));
		// The opposite rotations put the two bullets 2 × maxspreadX degrees apart: with the
		// default 2 and maxspreadY 0, that is 4 degrees about local X.
		gameObject.transform.Rotate(new Vector3(maxspreadX,maxspreadY,0));  
	}
	
	// Update is called once per frame
	void Update () {

	}
}
