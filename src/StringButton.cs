using UnityEngine;

/// <summary>
/// Same input rules as LevelButton, but a move only clears this button's selection and selects no
/// neighbour.
/// </summary>
public class StringButton : MonoBehaviour {

    const int PLAYERONE = 1;
    const int PLAYERTWO = 2;
    const int PLAYERTHREE = 3;
    const int PLAYERFOUR = 4;
    public GameObject Up;               //the button on top of it
    public GameObject Down;             //the button on the bottom
    public GameObject Left;             //The button on the left
    public GameObject Right;            //The button on the right
    public bool Selected;               //If it's selected (should always be false at start except for one of them)
    public Sprite Highlighter;

    public bool P1Input = true;         //If Player 1 can interact with this button
    public bool P2Input = true;         //If Player 2 can interact with this button
    public bool P3Input = true;         //If Player 3 can interact with this button
    public bool P4Input = true;         //If Player 4 can interact with this button

    bool MoveUp, MoveDown, MoveRight, MoveLeft, SelectionConfirmed;         //Booleans used to determine where to move if this button has been selected


    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        //if the button is not selected don't do anything
        if (!Selected)
            return;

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
            // Needs a neighbour in that direction to deselect, even though that neighbour is never
            // selected here.
            if (Up != null && MoveUp)
            {
                DeselectButton();
            }
            else if (Down != null && MoveDown)
            {
                DeselectButton();
            }
            else if (Right != null && MoveRight)
            {
                DeselectButton();
            }
            else if (Left != null && MoveLeft)
            {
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
    }

    //stops the button from being selected
    void DeselectButton()
    {
        Selected = false;
    }
}
