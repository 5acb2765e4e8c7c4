/*
 * Runs a between-rounds camera show for one player. ItsShowTime flips a culling-mask bit and
 * slides Cam back along its local z. Update then spins CameraRotator about its own up axis until
 * PartysOver is called, keeps spinning past 180 degrees, eases back to the starting rotation and
 * slides Cam home, flipping the mask back at the end. The boolean fields form a small state
 * machine read only by Update, so the phases run in that fixed order. TheParentsCameHome aborts
 * any phase at once.
 */
using UnityEngine;

public class BetweenRoundShowCam : MonoBehaviour {

    public GameObject CameraRotator;
    public GameObject Cam;

    bool BetweenRounds = false;

    /// <summary>
    /// Rest and pulled-back local positions for Cam; the 7-unit distance between them is the
    /// JourneyLength of both slides.
    /// </summary>
    Vector3 StartCamPos = Vector3.zero;
    Vector3 EndCamPos = new Vector3(0, 0, -7);

    float CamRotateSpeed = 50f;
    float CamMoveSpeed = 10f;             // Keeping at 10 for smooth transitions
    
    bool LerpCamOut = false;
    bool LerpCamIn = false;

    float CamMoveOutStartTime;
    float CamMoveInStartTime;
    float JourneyLength;

    /// <summary>
    /// PartysOver sets RotateToStart; ActuallyRotateToStart is set once the spin passes 180 degrees
    /// and the ease back has been timed.
    /// </summary>
    bool RotateToStart = false;
    bool ActuallyRotateToStart = false;

    Quaternion InitialRot;
    Quaternion CurrentRot;
    float ResetTime;

    float t = 0;
    
    float totalTime;

    int pNum;


    void Start()
    {
        // Captured once, so the ease back and the reset return to the rotator's rotation at scene
        // start.
        InitialRot = CameraRotator.transform.localRotation;

        // Default player number from the PlayerNumber component on this object; ItsShowTime
        // replaces it with its argument.
        pNum = gameObject.GetComponent<PlayerNumber>().PlayerNum;
    }

    void Update()
    {

        if (BetweenRounds)
        {
            if (LerpCamOut)
            {
                // Time-based: with JourneyLength 7 and CamMoveSpeed 10, fracJourney reaches 1
                // after 0.7 s, and Vector3.Lerp clamps any overshoot onto EndCamPos.
                float distCovered = (Time.time - CamMoveOutStartTime) * CamMoveSpeed;

                float fracJourney = distCovered / JourneyLength;

                Cam.transform.localPosition = Vector3.Lerp(StartCamPos, EndCamPos, fracJourney);

                if (fracJourney >= 1)
                {
                    LerpCamOut = false;
                }
            }
            else if (LerpCamIn)
            {
                float distCovered = (Time.time - CamMoveInStartTime) * CamMoveSpeed;

                float fracJourney = distCovered / JourneyLength;

                Cam.transform.localPosition = Vector3.Lerp(EndCamPos, StartCamPos, fracJourney);

                if (fracJourney >= 1)
                {
                    LerpCamIn = false;
                    // Flipping the same bit a second time returns the culling mask to its pre-show
                    // state.
                    BetweenRounds = false;
                    ToggleCameras(pNum);
                }
            }
            else if (!RotateToStart)
            {
                CameraRotator.transform.RotateAround(CameraRotator.transform.position, CameraRotator.transform.up, CamRotateSpeed * Time.deltaTime);
            }
            else if (RotateToStart)
            {
                if (!ActuallyRotateToStart)
                {
                    CameraRotator.transform.RotateAround(CameraRotator.transform.position, CameraRotator.transform.up, CamRotateSpeed * Time.deltaTime);
                    // Waiting for a yaw past 180 keeps the remaining turn to 360 under a
                    // half-turn, so the shortest-path lerp keeps turning in the spin direction.
                    if (CameraRotator.transform.localRotation.eulerAngles.y > 180)
                    {
                        CalculateFinalRotation();
                    }
                }
                else
                {
                    // This lerp uses t from before this frame's increment, so StartLerpIn's snap
                    // to InitialRot finishes the last step.
                    CameraRotator.transform.localRotation = Quaternion.Lerp(CurrentRot, InitialRot, t);

                    t += ( Time.deltaTime / totalTime);

                    if (t >= 1f)
                    {
                        t = 0;
                        StartLerpIn();
    
                        RotateToStart = false;
                        ActuallyRotateToStart = false;
                    }
                }
            }
        }
    }

    public void ItsShowTime(int pNum)
    {
        CamMoveOutStartTime = Time.time;
        JourneyLength = Vector3.Distance(StartCamPos, EndCamPos);
        LerpCamOut = true;
        
        BetweenRounds = true;

        ToggleCameras(pNum);
        this.pNum = pNum;
    }

    void StartLerpIn()
    {
        CamMoveInStartTime = Time.time;
        JourneyLength = Vector3.Distance(EndCamPos, StartCamPos);
        LerpCamIn = true;

        // Settles on the start rotation the spin back has just reached.
        CameraRotator.transform.localRotation = InitialRot;
    }

    public void PartysOver()
    {
        RotateToStart = true;
    }

    void CalculateFinalRotation()
    {
        ActuallyRotateToStart = true;
        CurrentRot = CameraRotator.transform.localRotation;

        float timeToGoInSeconds;

        // Example: at a yaw of 200 degrees, 160 degrees remain and 160 / 50 gives totalTime 3.2 s,
        // roughly matching the spin speed.
        float distToSpin = (360 - CameraRotator.transform.localRotation.eulerAngles.y);
        
        timeToGoInSeconds = distToSpin / CamRotateSpeed;

        totalTime = timeToGoInSeconds;
        
    }


    /// <summary>
    /// Each case XORs a fixed mask into Cam's cullingMask, so two calls with the same number cancel
    /// out; numbers other than 1 to 4 change nothing.
    /// </summary>
    void ToggleCameras(int pNum)
    {
        switch (pNum)
        {
            case 1:
                Cam.camera.cullingMask ^= 33554432;
                break;
            case 2:
                Cam.camera.cullingMask ^= 67108864;
                break;
            case 3:
                Cam.camera.cullingMask ^= 134217728;
                break;
            case 4:
                Cam.camera.cullingMask ^= 268435456;
                break;
        }
    }

    /// <summary>
    /// Flips the stored player's bit, clears every phase flag and the ease progress, and snaps
    /// rotator and camera to their rest transforms.
    /// </summary>
    public void TheParentsCameHome()
    {
        ToggleCameras(pNum);

        BetweenRounds = false;
        LerpCamOut = false;
        LerpCamIn = false;
        RotateToStart = false;
        ActuallyRotateToStart = false;
        t = 0;

        CameraRotator.transform.localRotation = InitialRot;
        Cam.transform.localPosition = StartCamPos;

    }

}
