using UnityEngine;

/// <summary>
/// Empty component; it holds no state or behaviour, and nothing in these files reads from it.
/// </summary>
public class MenuManager : MonoBehaviour {

}
