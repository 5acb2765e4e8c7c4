/*
 * Grows this camera's viewport from a point into a square once CameraGrow is called. SetSize
 * stores the start point at zero size, and each later frame widens the viewport evenly around that
 * point.
 */
using UnityEngine;

public class CameraIncreaseArea : MonoBehaviour {

    float CameraSize;
    float CamLocX, CamLocY;
    bool Lock = false;

	// Use this for initialization
	void Start () {
        SetSize();
	}

    public void SetSize()
    {
        CameraSize = 0;
        CamLocX = camera.rect.x;
        CamLocY = camera.rect.y;
    }
	
	// Update is called once per frame
	void Update () {

        if (Lock)
        {
            if (camera.rect.width < 0.5)
            {
                CameraSize += 0.005f;
                // The origin moves by half the growth. Starting at (0.25, 0.75), after 100 frames
                // the size is 0.5 and the origin is (0, 0.5).
                CamLocX -= 0.0025f;
                CamLocY -= 0.0025f;
                camera.rect = new Rect(CamLocX, CamLocY, CameraSize, CameraSize);
            }
        }
	}

    public void CameraGrow()
    {
        Lock = true;
    }
}
