using UnityEngine;

public class CurtainOpener : MonoBehaviour {
    public GameObject LerpTarget;
    public float OpeningSpeed = 0.6f;

    void Start () {
    }

    void Update () {

        // Each frame closes about OpeningSpeed × deltaTime of the remaining gap (0.6 × 0.016 ≈ 1%
        // at 60 fps), so the movement eases out.
        this.transform.position = Vector3.Lerp(this.transform.position, LerpTarget.transform.position, OpeningSpeed * Time.deltaTime);

    }
}
