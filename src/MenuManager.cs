using UnityEngine;

/// <summary>
/// Empty component; it holds no state or behaviour, and nothing reads from it.
/// </summary>
public class MenuManager : MonoBehaviour {

}
