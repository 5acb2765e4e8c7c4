/*
 * Moves a platform back and forth along any enabled axes once a startup delay has passed. It
 * carries the objects named Player1 to Player4 while they touch it. Each frame, Update first moves
 * the riding players, then moves the platform, then decides whether to reverse. Reversal comes
 * either from a repeating timer or from leaving the position limits. The loop flag holds the
 * current direction and is shared by the platform and its riders.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start, then replaced by the colliding object when contact is made.
	/// </summary>
	private GameObject Player;
	private GameObject Player2;
	private GameObject Player3;
	private GameObject Player4;
	/// <summary>
	/// Set in OnCollisionEnter and cleared in OnCollisionExit; MovePlayers moves only the players
	/// whose flag is set.
	/// </summary>
	private bool CollidingWithPlayer = false;
	private bool CollidingWithPlayer2 = false;
	private bool CollidingWithPlayer3 = false;
	private bool CollidingWithPlayer4 = false;


	/// <summary>
	/// Accumulates seconds only in AutoLoop mode and resets to 0 at each reversal.
	/// </summary>
	private float timer;



	/// <summary>
	/// Seconds counted down before any movement; the platform stays still until the value drops
	/// below zero.
	/// </summary>
	public float startup = 0.0f;

	/// <summary>
	/// Several axes may be enabled together; each moves by Speed, so the motion becomes diagonal.
	/// </summary>
	public bool YAxis = false;
	public bool XAxis = false;
	public bool ZAxis = false;

	/// <summary>
	/// True moves in the positive direction of each enabled axis, false in the negative.
	/// </summary>
	public bool loop = false;
	public float Movetimer = 0.0f;


	public float Speed = 0.0f;


	public bool AutoLoop = false;
	/// <summary>
	/// World-space bounds shared by every enabled axis, used only when AutoLoop is off.
	/// </summary>
	public float Limit1Positive = 0.0f;
	public float Limit2Negative = 0.0f;

	void Start ()
	{
		timer = 0;
		Player = GameObject.Find ("Player1");
		Player2 = GameObject.Find ("Player2");
		Player3 = GameObject.Find ("Player3");
		Player4 = GameObject.Find ("Player4");
	}

	void Update ()
	{
		startup -= Time.deltaTime;



		if (startup <0) {
						// Riders are moved with the platform this frame, using the direction from
						// before any reversal below.
						MovePlayers ();
						ChangeDirection ();

						if (AutoLoop) {
								timer += Time.deltaTime;
								// Example: with Movetimer 2, the direction flips about every 2
								// seconds of motion.
								if (timer > Movetimer) {
										timer = 0;
										loop = !loop;
								}
						} else {
								if (XAxis) {
										// Direction flips when the coordinate lies outside the
										// range from Limit2Negative to Limit1Positive. For
										// example, with limits 5 and -5, an x of 5.1 flips loop.
										if (transform.position.x > Limit1Positive || transform.position.x < Limit2Negative) {
												loop = !loop;
										}
								}
								if (YAxis) {
										if (transform.position.y > Limit1Positive || transform.position.y < Limit2Negative) {
												loop = !loop;
										}
								}
								if (ZAxis) {
										if (transform.position.z > Limit1Positive || transform.position.z < Limit2Negative) {
												loop = !loop;
										}
								}
						}
				}
	}
	/// <summary>
	/// Despite the name, this moves the platform itself, one step of Speed times deltaTime per
	/// enabled axis. For example, Speed 2 at deltaTime 0.02 gives 0.04 units.
	/// </summary>
	void ChangeDirection ()
	{
		if (loop) {
			if (XAxis) {
				gameObject.transform.position += new Vector3 (Speed, 0, 0) * Time.deltaTime;
			}
			if (YAxis) {
				gameObject.transform.position += new Vector3 (0, Speed, 0) * Time.deltaTime;
			}
			if (ZAxis) {
				gameObject.transform.position += new Vector3 (0, 0, Speed) * Time.deltaTime;
			}			
		} else {
			if (XAxis) {
				gameObject.transform.position -= new Vector3 (Speed, 0, 0) * Time.deltaTime;
			}
			if (YAxis) {
				gameObject.transform.position -= new Vector3 (0, Speed, 0) * Time.deltaTime;
			}
			if (ZAxis) {
				gameObject.transform.position -= new Vector3 (0, 0, Speed) * Time.deltaTime;
			}	
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		for (int i = 0; i < collision.contacts.Length; i++)
		{
			if (collision.gameObject.name == "Player1")
			{
				// Only contacts with a nonzero normal y, meaning above or below, mark a rider;
				// purely sideways contacts do not.
				if (collision.contacts [i].normal.y < 0 || collision.contacts [i].normal.y > 0)
				{
					Player = collision.gameObject;
					CollidingWithPlayer = true;
				}
			}
			
			if (collision.gameObject.name == "Player2")
			{
				if (collision.contacts [i].normal.y < 0 || collision.contacts [i].normal.y > 0)
				{
					Player2 = collision.gameObject;
					CollidingWithPlayer2 = true;
				}
			}
			
			if (collision.gameObject.name == "Player3")
			{
				if (collision.contacts [i].normal.y < 0 || collision.contacts [i].normal.y > 0)
				{
					Player3 = collision.gameObject;
					CollidingWithPlayer3 = true;
				}
			}
			
			if (collision.gameObject.name == "Player4")
			{
				if (collision.contacts [i].normal.y < 0 || collision.contacts [i].normal.y > 0)
				{
					Player4 = collision.gameObject;
					CollidingWithPlayer4 = true;
				}
			}
		}
	}



	void OnCollisionExit (Collision collision)
	{
		// Contact ends on exit whatever the contact direction was.
		if (collision.gameObject.name == "Player1")
		{
			CollidingWithPlayer = false;
		}

		if (collision.gameObject.name == "Player2")
		{
			CollidingWithPlayer2 = false;
		}

		if (collision.gameObject.name == "Player3")
		{
			CollidingWithPlayer3 = false;
		}

		if (collision.gameObject.name == "Player4")
		{
			CollidingWithPlayer4 = false;
		}
	}

	/// <summary>
	/// Writes each rider's transform directly with the platform's per-frame displacement, so riders
	/// keep their place on the platform.
	/// </summary>
	void MovePlayers ()
	{

		if (CollidingWithPlayer == true) {
			if (loop) {
				if (XAxis) {
					Player.transform.position += new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player.transform.position += new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player.transform.position += new Vector3 (0, 0, Speed) * Time.deltaTime;
				}			
			} else {
				if (XAxis) {
					Player.transform.position -= new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player.transform.position -= new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player.transform.position -= new Vector3 (0, 0, Speed) * Time.deltaTime;
				}	
			}
		}
		
		
		if (CollidingWithPlayer2 == true)
		{
			if (loop) {
				if (XAxis) {
					Player2.transform.position += new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player2.transform.position += new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player2.transform.position += new Vector3 (0, 0, Speed) * Time.deltaTime;
				}			
			} else {
				if (XAxis) {
					Player2.transform.position -= new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player2.transform.position -= new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player2.transform.position -= new Vector3 (0, 0, Speed) * Time.deltaTime;
				}	
			}
		}
		
		if (CollidingWithPlayer3 == true) {
			if (loop) {
				if (XAxis) {
					Player3.transform.position += new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player3.transform.position += new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player3.transform.position += new Vector3 (0, 0, Speed) * Time.deltaTime;
				}			
			} else {
				if (XAxis) {
					Player3.transform.position -= new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player3.transform.position -= new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player3.transform.position -= new Vector3 (0, 0, Speed) * Time.deltaTime;
				}	
			}
		}
		
		if (CollidingWithPlayer4 == true)
		{
			if (loop) {
				if (XAxis) {
					Player4.transform.position += new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player4.transform.position += new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player4.transform.position += new Vector3 (0, 0, Speed) * Time.deltaTime;
				}			
			} else {
				if (XAxis) {
					Player4.transform.position -= new Vector3 (Speed, 0, 0) * Time.deltaTime;
				}
				if (YAxis) {
					Player4.transform.position -= new Vector3 (0, Speed, 0) * Time.deltaTime;
				}
				if (ZAxis) {
					Player4.transform.position -= new Vector3 (0, 0, Speed) * Time.deltaTime;
				}	
			}
		}
	}
}
