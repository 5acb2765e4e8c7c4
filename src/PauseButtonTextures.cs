/*
 * Only holds two sprites set in the Inspector; Start and Update do nothing.
 */
using UnityEngine;

public class PauseButtonTextures : MonoBehaviour {

    public Sprite SelectedSprite;
    public Sprite UnselectedSprite;

    void Start ()
    {
	    
	}
	
	void Update ()
    {
	    
	}
}
