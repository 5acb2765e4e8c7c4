/*
 * Declares an empty component requiring PowerUpManager and MenuManager, plus an empty RemadeMenu
 * class.
 */
using UnityEngine;

[RequireComponent(typeof(PowerUpManager))]
[RequireComponent(typeof(MenuManager))]
public class RemadeBuyMenus : MonoBehaviour {
    
}

public class RemadeMenu
{
}
