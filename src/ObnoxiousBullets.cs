/*
 * Lets a hit deal extra damage according to how hurt the target already is. AddedDamage is set to
 * one third of the health the target is missing.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class ObnoxiousBullets : MonoBehaviour
{
    public float AddedDamage;
    // Use this for initialization
    void Start()
    {
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == gameObject.GetComponent<BaseBullet>().Owner.layer)
        { return; }

        if (other.gameObject.layer == 25 || other.gameObject.layer == 26 ||
            other.gameObject.layer == 27 || other.gameObject.layer == 28)
        {
            // With TotalHealth 100 and Health 40, AddedDamage becomes (100 - 40) / 3 = 20. It is
            // set before DealDamage, so any read during that call sees this target's value.
            AddedDamage = (other.gameObject.GetComponent<HealthManager>().TotalHealth - other.gameObject.GetComponent<HealthManager>().Health) / 3;
            gameObject.GetComponent<BaseBullet>().DealDamage(other.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
