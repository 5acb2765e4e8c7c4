/*
 * Runs a short intro for up to four players, all of it gated on ShortIntro. Start finds each
 * player by name, turns it toward Focuser, disables its CustomCharacterController, and adds a
 * CameraIncreaseArea to its between-round camera. The first Update collapses each found camera to
 * a point, and Lock stops that from repeating. Short1 then makes every found camera grow. Short2
 * blocks the four platform launchers, gives control back and destroys this object.
 */
using UnityEngine;

public class CameraIncreaseCall : MonoBehaviour {

    /// <summary>
    /// These fields are filled only in Start, and only for players found there. Later methods
    /// repeat GameObject.Find by name before touching them.
    /// </summary>
    GameObject Cam1, Cam2, Cam3, Cam4;
    GameObject Player1, Player2, Player3, Player4;
    public GameObject Platform1, Platform2, Platform3, Platform4;
    public GameObject Focuser;
    public bool ShortIntro;

    /// <summary>
    /// This is set after the first collapse or by Short1. While it stays false and ShortIntro is
    /// on, Update collapses the viewports again.
    /// </summary>
    bool Lock;

	// Use this for initialization
	void Start () {

        // With ShortIntro off, nothing is set up. Every other method then does nothing, except
        // Short1 setting Lock.
        if (ShortIntro)
        {
            if (GameObject.Find("Player1"))
            {
                Player1 = GameObject.Find("Player1");
                // The player faces Focuser's position. Its controller stays disabled until Short2
                // turns it back on.
                Player1.transform.LookAt(Focuser.transform.position);
                Player1.GetComponent<CustomCharacterController>().enabled = false;
                Cam1 = Player1.GetComponent<BetweenRoundShowCam>().Cam;
                Cam1.AddComponent<CameraIncreaseArea>();
            }
            else
                print("Player 1 Not Found");

            if (GameObject.Find("Player2"))
            {
                Player2 = GameObject.Find("Player2");
                Player2.transform.LookAt(Focuser.transform.position);
                Player2.GetComponent<CustomCharacterController>().enabled = false;
                Cam2 = Player2.GetComponent<BetweenRoundShowCam>().Cam;
                Cam2.AddComponent<CameraIncreaseArea>();
            }
            else
                print("Player 2 Not Found");


            if (GameObject.Find("Player3"))
            {
                Player3 = GameObject.Find("Player3");
                Player3.transform.LookAt(Focuser.transform.position);
                Player3.GetComponent<CustomCharacterController>().enabled = false;
                Cam3 = Player3.GetComponent<BetweenRoundShowCam>().Cam;
                Cam3.AddComponent<CameraIncreaseArea>();
            }
            else
                print("Player 3 Not Found");


            if (GameObject.Find("Player4"))
            {
                Player4 = GameObject.Find("Player4");
                Player4.transform.LookAt(Focuser.transform.position);
                Player4.GetComponent<CustomCharacterController>().enabled = false;
                Cam4 = Player4.GetComponent<BetweenRoundShowCam>().Cam;
                Cam4.AddComponent<CameraIncreaseArea>();
            }
            else
                print("Player 4 Not Found");
        }
	}

    // Update is called once per frame
    void Update()
    {
        if (!Lock)
        {
            if (ShortIntro)
            {
                if (GameObject.Find("Player1"))
                {
                    // Each viewport becomes a zero-sized point at the centre of its quarter of the
                    // screen: player 1 top left, player 2 top right, player 3 bottom left, player
                    // 4 bottom right.
                    Cam1.camera.rect = new Rect(0.25f, 0.75f, 0, 0);
                    // SetSize has to come after the rect change, because it copies the rect's
                    // current x and y as the growth origin.
                    Cam1.GetComponent<CameraIncreaseArea>().SetSize();

                }

                if (GameObject.Find("Player2"))
                {

                    Cam2.camera.rect = new Rect(0.75f, 0.75f, 0, 0);
                    Cam2.GetComponent<CameraIncreaseArea>().SetSize();
                }

                if (GameObject.Find("Player3"))
                {

                    Cam3.camera.rect = new Rect(0.25f, 0.25f, 0, 0);
                    Cam3.GetComponent<CameraIncreaseArea>().SetSize();
                }

                if (GameObject.Find("Player4"))
                {
                    Cam4.camera.rect = new Rect(0.75f, 0.25f, 0, 0);
                    Cam4.GetComponent<CameraIncreaseArea>().SetSize();
                }

                Lock = true;
            }
        }
    }

    public void Short1()
    {
        // Setting Lock here also stops Update from collapsing the cameras if Short1 runs before
        // the first Update.
        Lock = true;
        
        if (ShortIntro)
        {
            if (GameObject.Find("Player1"))
            {
                // Once started, the growth cannot be cancelled here. Each camera stops growing
                // when its width reaches 0.5.
                Cam1.GetComponent<CameraIncreaseArea>().CameraGrow();
            }

            if (GameObject.Find("Player2"))
            {
                Cam2.GetComponent<CameraIncreaseArea>().CameraGrow();
            }

            if (GameObject.Find("Player3"))
            {
                Cam3.GetComponent<CameraIncreaseArea>().CameraGrow();
            }

            if (GameObject.Find("Player4"))
            {
                Cam4.GetComponent<CameraIncreaseArea>().CameraGrow();
            }
        }
    }

    public void Short2()
    {
        if (ShortIntro)
        {
            // All four Platform fields must be assigned, whether or not their players exist.
            Platform1.GetComponent<Launcher>().Block = true;
            Platform2.GetComponent<Launcher>().Block = true;
            Platform3.GetComponent<Launcher>().Block = true;
            Platform4.GetComponent<Launcher>().Block = true;

            if (GameObject.Find("Player1"))
            {
                Player1.GetComponent<CustomCharacterController>().enabled = true;
            }

            if (GameObject.Find("Player2"))
            {
                Player2.GetComponent<CustomCharacterController>().enabled = true;
            }

            if (GameObject.Find("Player3"))
            {
                Player3.GetComponent<CustomCharacterController>().enabled = true;
            }

            if (GameObject.Find("Player4"))
            {
                Player4.GetComponent<CustomCharacterController>().enabled = true;
            }

            // The CameraIncreaseArea components live on the cameras, so they outlive this object
            // and keep their grown viewports.
            Destroy(gameObject);
        }
    }
}
