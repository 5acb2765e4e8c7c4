/*
 * Turns a menu dial 5 degrees about Z once per stick push from any of four players. A Top dial
 * turns forward on an upward push and a Bottom dial turns back on a downward push; player 1 can
 * also use the Up or Down button. A latch for each player blocks repeats until that player's stick
 * returns near center.
 */
using UnityEngine;

public class MenuDials : MonoBehaviour {

	public string WhatDial;
	private bool ButtonHasChanged;
	/// <summary>
	/// Set when this dial turns for that player; while it is set, further pushes from that player
	/// are ignored.
	/// </summary>
	private bool p1buttonchange = false;
	private bool p2buttonchange = false;
	private bool p3buttonchange = false;
	private bool p4buttonchange = false;

	void Update () {
		if(WhatDial == "Top")
		{
			if(Input.GetAxis("Vertical1") > .19 || Input.GetButtonDown("Up"))
			{
				if(p1buttonchange == false)
				{
			transform.Rotate(0,0,5);
					p1buttonchange = true;
				}
			}
			if(Input.GetAxis("Vertical2") > .19)
			{
				if(p2buttonchange == false)
				{
				transform.Rotate(0,0,5);
					p2buttonchange = true;
				}
			}
			if(Input.GetAxis("Vertical3") > .19)
			{
				if(p3buttonchange == false)
				{
				transform.Rotate(0,0,5);
					p3buttonchange = true;
				}
			}
			if(Input.GetAxis("Vertical4") > .19)
			{
				if(p4buttonchange == false)
				{
				transform.Rotate(0,0,5);
					p4buttonchange = true;
				}
			}
		}	
		if(WhatDial == "Bottom")
		{
			if(Input.GetAxis("Vertical1") < -.19 || Input.GetButtonDown("Down"))
			{
				if(p1buttonchange == false)
				{
					transform.Rotate(0,0,-5);
					p1buttonchange = true;
				}
			}
			if(Input.GetAxis("Vertical2") < -.19)
			{
				if(p2buttonchange == false)
				{
					transform.Rotate(0,0,-5);
					p2buttonchange = true;
				}
			}
			if(Input.GetAxis("Vertical3") < -.19)
			{
				if(p3buttonchange == false)
				{
					transform.Rotate(0,0,-5);
					p3buttonchange = true;
				}
			}
			if(Input.GetAxis("Vertical4") < -.19)
			{
				if(p4buttonchange == false)
				{
					transform.Rotate(0,0,-5);
					p4buttonchange = true;
				}
			}
		}
		// The reset band is narrower than the 0.19 trigger, so a stick resting between 0.18 and
		// 0.19 neither turns the dial nor clears the latch.
		if(Input.GetAxis("Vertical1") < .18 && Input.GetAxis("Vertical1") > -.18)
		{
			p1buttonchange = false;
		}
		if(Input.GetAxis("Vertical2") < .18 && Input.GetAxis("Vertical2") > -.18)
		{
			p2buttonchange = false;
		}
		if(Input.GetAxis("Vertical3") < .18 && Input.GetAxis("Vertical3") > -.18)
		{
			p3buttonchange = false;
		}
		if(Input.GetAxis("Vertical4") < .18 && Input.GetAxis("Vertical4") > -.18)
		{
			p4buttonchange = false;
		}
	}
}
