/*
 * Survives scene loads and sets AutoPlay once the button "8" is pressed; nothing here clears it.
 */
using UnityEngine;

public class PersistentScriptForAutoPlay : MonoBehaviour
{
    public bool AutoPlay = false;
	void Awake () 
	{
        DontDestroyOnLoad(gameObject);
	}

    void Update()
    {
        if (Input.GetButtonDown("8"))
        {
            AutoPlay = true;
        }
    }
}
