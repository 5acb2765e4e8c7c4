using UnityEngine;

[DisallowMultipleComponent]
public class MachineGun : MonoBehaviour
{
    BaseBullet Bullet;
    // Use this for initialization
    void Start()
    {
        // Overwrites the weapon's bullet data at Start: 10 damage, overheat cost 20, fire rate 0.
        gameObject.GetComponent<WeaponManager>().BulletData.Damage = 10;
        gameObject.GetComponent<WeaponManager>().BulletData.OverheatCost = 20;
        gameObject.GetComponent<WeaponManager>().BulletData.FireRate = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
