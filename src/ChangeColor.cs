using UnityEngine;

public class ChangeColor : MonoBehaviour {
    public Color color;

	// Use this for initialization
	void Start () {
        //the 3 color material is split into red, green, and blue, we want to replace the color of the green
        Material[] MyMaterials = gameObject.renderer.materials;
        for(int i = 0; i < MyMaterials.Length; i++) 
        {
            if (i == 1)
            {
                MyMaterials[i].color = color;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
