using UnityEngine;

/// <summary>
/// One grid button for menu navigation; only the button with Selected set reads input, and a move
/// passes the selection to a neighbour.
/// </summary>
public class LevelButton : MonoBehaviour {
    const int PLAYERONE = 1;
    const int PLAYERTWO = 2;
    const int PLAYERTHREE = 3;
    const int PLAYERFOUR = 4;
    public GameObject Up;               //the button on top of it
    public GameObject Down;             //the button on the bottom
    public GameObject Left;             //The button on the left
    public GameObject Right;            //The button on the right
    public bool Selected;               //If it's selected (should always be false at start except for one of them)
    public Sprite SelectedSprite;       //Sprite that shows highlight
    public Sprite UnSelectedSprite;     //Main Sprite

    public bool P1Input = true;         //If Player 1 can interact with this button
    public bool P2Input = true;         //If Player 2 can interact with this button
    public bool P3Input = true;         //If Player 3 can interact with this button
    public bool P4Input = true;         //If Player 4 can interact with this button

    SpriteRenderer SR;                                                      //The Sprite Renderer of this button
    /// <summary>
    /// Rebuilt every frame, so a move lasts for one frame only.
    /// </summary>
    bool MoveUp, MoveDown, MoveRight, MoveLeft, SelectionConfirmed;         //Booleans used to determine where to move if this button has been selected
    float FrameDelay;                                                       //Seconds left in which a newly selected button ignores input


    //Use this for initialization
    public void Start () {
        SR = gameObject.GetComponent<SpriteRenderer>();
        
        if (Selected)
            SR.sprite = SelectedSprite;
        else
            SR.sprite = UnSelectedSprite;
    }
	
	//Update is called once per frame
	void Update () {
        //if the button is not selected don't do anything
        if (!Selected)
            return;

        // After the selection moves here, input is ignored for 0.2 seconds, so the same press or
        // held stick does not move it on again in this frame or the next ones.
        if (FrameDelay > 0)
        {
            FrameDelay -= Time.deltaTime;
            return;
        }

        //reset variables
        MoveUp = false;
        MoveDown = false;
        MoveRight = false;
        MoveLeft = false;
        SelectionConfirmed = false;

        //these are if statements (and not if else statements), since I have adding one more player, maybe there will be an 8th player??
        //PlayerOne's Input
        if (P1Input)
            CheckInput(PLAYERONE);

        //Player2's Input
        if (MoveUp == false && MoveDown == false && MoveRight == false && MoveLeft == false && P2Input)
            CheckInput(PLAYERTWO);

        //Player3's Input
        if (MoveUp == false && MoveDown == false && MoveRight == false && MoveLeft == false && P3Input)
            CheckInput(PLAYERTHREE);

        //Player4's Input
        if (MoveUp == false && MoveDown == false && MoveRight == false && MoveLeft == false && P4Input)
            CheckInput(PLAYERFOUR);

        //Deal with selection and Destinations
        if (SelectionConfirmed)     //If the User confirmed the selection
        {
        }
        else
        {
            // A move toward a missing neighbour does nothing and the selection stays here.
            if (Up != null && MoveUp)
            {
                // The neighbour is selected before this one is cleared, so one button stays
                // selected throughout.
                Up.GetComponent<LevelButton>().SelectButton();
                DeselectButton();
            }
            else if (Down != null && MoveDown)
            {
                Down.GetComponent<LevelButton>().SelectButton();
                DeselectButton();
            }
            else if (Right != null && MoveRight)
            {
                Right.GetComponent<LevelButton>().SelectButton();
                DeselectButton();
            }
            else if (Left != null && MoveLeft)
            {
                Left.GetComponent<LevelButton>().SelectButton();
                DeselectButton();
            }
        }
	}

    void CheckInput(int number)
    {
        // Check the controller's buttons and sticks
        if (Input.GetButtonDown("A" + number.ToString()))
        {
            SelectionConfirmed = true;
        }
        else
        {
            string vertical = "Vertical" + number.ToString();
            string horizontal = "Horizontal" + number.ToString();

            // The 0.19 threshold is a stick dead zone. A held stick keeps reporting a move every
            // frame, unlike GetButtonDown, so it moves the selection once per FrameDelay.
            if ((Input.GetAxis(vertical) > 0.19) || Input.GetButtonDown("Up"))
            {
                MoveUp = true;
            }
            else if ((Input.GetAxis(vertical) < -0.19) || Input.GetButtonDown("Down"))
            {
                MoveDown = true;
            }
            else if ((Input.GetAxis(horizontal) > 0.19) || Input.GetButtonDown("Right"))
            {
                MoveRight = true;
            }
            else if ((Input.GetAxis(horizontal) < -0.19) || Input.GetButtonDown("Left"))
            {
                MoveLeft = true;
            }
        }
    }

    //Selects this button
    void SelectButton()
    {
        Selected = true;
        FrameDelay = 0.2f;
        SR.sprite = SelectedSprite;
    }

    //stops the button from being selected
    void DeselectButton()
    {
        Selected = false;
        SR.sprite = UnSelectedSprite;
    }
}
