/*
 * Flickers a static effect by swapping the Static object's sprite at random among six assigned
 * sprites.
 */
using UnityEngine;

public class StaticScript : MonoBehaviour {
	private float ChangeTimer;

	public Sprite Static1;
	public Sprite Static2;
	public Sprite Static3;
	public Sprite Static4;
	public Sprite Static5;
	public Sprite Static6;

	public GameObject Static;
	// Update is called once per frame

	void Update () {
	
		ChangeTimer += Time.deltaTime;

		// ChangeTimer has just gained a whole deltaTime, so with a positive frame time it always
		// exceeds a sixth of it, and a new sprite is picked every frame.
		if(ChangeTimer > Time.deltaTime / 6)
		{
			ChangeTimer = 0;
			int staticIndex;
			// The integer Range excludes its upper bound, giving 1 to 6.
			staticIndex = UnityEngine.Random.Range(1,7);

			if(staticIndex==1)
			{
				Static.GetComponent<SpriteRenderer>().sprite = Static1;
			}
			if(staticIndex==2)
			{
				Static.GetComponent<SpriteRenderer>().sprite = Static2;
			}
			if(staticIndex==3)
			{
				Static.GetComponent<SpriteRenderer>().sprite = Static3;
			}
			if(staticIndex==4)
			{
				Static.GetComponent<SpriteRenderer>().sprite = Static4;
			}
			if(staticIndex==5)
			{
				Static.GetComponent<SpriteRenderer>().sprite = Static5;
			}
			if(staticIndex==6)
			{
				Static.GetComponent<SpriteRenderer>().sprite = Static6;
			}
		}
	}
}
