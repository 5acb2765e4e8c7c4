/*
 * Pulls the bullet toward up to three assigned players each frame. The aim point is 2 units above
 * each player's position. Each player closer than MaxDistance moves the bullet separately and in
 * order, so two players in range both add their step in the same frame. A null player is skipped.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class HomingBullets : MonoBehaviour
{

    public GameObject OtherPlayer1;
    public GameObject OtherPlayer2;
    public GameObject OtherPlayer3;
    public GameObject Player; //for when this is a field in bullets
    /// <summary>
    /// The distance is measured to the raised aim point, not to the player's position.
    /// </summary>
    float MaxDistance = 25.0f;
    /// <summary>
    /// This is a speed in units per second. At 20 and 60 frames per second, the bullet moves about
    /// 0.33 units per frame toward each player in range.
    /// </summary>
    public int PullingForce = 20;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (OtherPlayer1)
        {
            float distance = Vector3.Distance(gameObject.transform.position, OtherPlayer1.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
            
            if (distance < MaxDistance)
            {
                // MoveTowards never passes the target, so a bullet closer than one step lands
                // exactly on the aim point.
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, OtherPlayer1.transform.position + new Vector3(0.0f, 2.0f, 0.0f), PullingForce * Time.deltaTime);
            }
        }

        if (OtherPlayer2)
        {
            float distance = Vector3.Distance(gameObject.transform.position, OtherPlayer2.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
            if (distance < MaxDistance)
            {
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, OtherPlayer2.transform.position + new Vector3(0.0f, 2.0f, 0.0f), PullingForce * Time.deltaTime);
            }
        }

        if (OtherPlayer3)
        {
            float distance = Vector3.Distance(gameObject.transform.position, OtherPlayer3.transform.position + new Vector3(0.0f, 2.0f, 0.0f));
            if (distance < MaxDistance)
            {
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, OtherPlayer3.transform.position + new Vector3(0.0f, 2.0f, 0.0f), PullingForce * Time.deltaTime);
            }
        }

    }
}
