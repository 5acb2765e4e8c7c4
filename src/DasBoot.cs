using UnityEngine;

[DisallowMultipleComponent]
public class DasBoot : MonoBehaviour{
	int damage;
	void Start () {
		// Range with int arguments excludes the maximum, so the roll is 1 to 99 and its last digit
		// is 0 to 9.
		int damageChanger = UnityEngine.Random.Range(1,100); // change the boundries for a greater or lower chance that die is rolled
        int diceroll =  damageChanger % 10; // edit 10 for different dice


        // A last digit of 8 or 9 gives 20 damage. 6 or 7 keeps damage at 0. 4 or 5 gives 2, 1 to 3
        // gives 1, and 0 gives 100 with double size and a yellow colour.
        if (diceroll > 7) // bonus damage
        {
			gameObject.transform.localScale*= 1.0f;
            damage = 20;
        }
        else if (diceroll > 5) // noraml
        {
            gameObject.transform.localScale*= 1.0f;
        }
        else if (diceroll >= 4) // weaker normals
        {
			gameObject.transform.localScale*= 0.5f;
            damage = 2;
        }
        else if (diceroll >= 1) // lest damage
        {
			gameObject.transform.localScale*= 0.5f;
            damage = 1;
        }
        else if (diceroll == 0) // 2x points bonus
        {
            damage = 100;
			gameObject.transform.localScale*= 2.0f;
        	gameObject.GetComponent<MeshRenderer>().materials[0].color = Color.yellow;

        }


	}
	void Update () {
    // Reapplied every frame so any other change to Stats.Damage is overwritten.
    gameObject.GetComponent<BaseBullet>().Stats.Damage = damage;
	}
}
