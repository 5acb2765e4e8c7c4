/*
 * Grows the bullet by 1 scale unit per second on every axis once BaseBullet is activated. Growth
 * stops when the X scale reaches 6, so a bullet starting at scale 1 grows for about 5 seconds.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class InflationBullets : MonoBehaviour
{
    BaseBullet BB;
    // Use this for initialization
    void Start()
    {
        BB = gameObject.GetComponent<BaseBullet>();
    }

    // Update is called once per frame
    void Update()
    {

        if (!BB.Activated)
        { return; }

        // This is checked before growing, so the last frame can take the scale slightly past 6.
        if (gameObject.GetComponent<Transform>().localScale.x < 6.0f)
        {
            gameObject.GetComponent<Transform>().localScale += new Vector3(1.0f * Time.deltaTime, 1.0f * Time.deltaTime, 1.0f * Time.deltaTime);
        }
    }
}
