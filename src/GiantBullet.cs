using UnityEngine;

/// <summary>
/// Carries no behaviour of its own; it works only as a marker component.
/// </summary>
[DisallowMultipleComponent]
public class GiantBullet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


}
