using UnityEngine;

[DisallowMultipleComponent]
public class SniperGun : MonoBehaviour
{
    BaseBullet Bullet;
    // Use this for initialization
    void Start()
    {
        // Overwrites the weapon's bullet data at Start: 50 damage, overheat cost 250, fire rate 1.
        gameObject.GetComponent<WeaponManager>().BulletData.Damage = 50;
        gameObject.GetComponent<WeaponManager>().BulletData.OverheatCost = 250;
        gameObject.GetComponent<WeaponManager>().BulletData.FireRate = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
