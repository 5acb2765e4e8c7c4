/*
 * Drives a bot through its States enum. On loading either build scene it finds the four player
 * objects, sets up the engine with States and enters Init, and the first OnGUI call moves it to
 * Countdown. The handlers named after each state then pass control around the cycle of Seek,
 * Destroy and Movement. FindClosestEnemy writes playerTarget, which moving, sight checks, shooting
 * and Destroy's exit tests all read. Those readers assume a target has been found first.
 */
using UnityEngine;
using System.Collections;
using StateMachine;

/// <summary>
/// Bot AI runs Init, then a three-second Countdown, then Play. After that it loops: Seek until the
/// target is in view, Destroy while the target stays within 30 units, and short Movement sidesteps;
/// a bot left alone wins.
/// </summary>
public class StateMachineController: StateMachine.StateMachineBehaviour
{
    //State declarations
	
	public enum States {
		Init,
		Countdown,
		Play,
		Win,
        Seek,
        Destroy,
        Movement
	}

    //AI Variables
    private float Health;

    /// <summary>
    /// Set to true by MoveRandomly whenever it picks a direction.
    /// </summary>
    public bool move;

    public WeaponManager WM;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    /// <summary>
    /// Current opponent, chosen by FindClosestEnemy on every Seek update.
    /// </summary>
    private GameObject playerTarget;
    private GameObject FirstPlayerFound;

    //State machine & movement variables
    public bool StateMachineActivated = true;
    public float speed = 50f;
    /// <summary>
    /// Lets OnGUI leave Init only once, even though OnGUI can be called several times a frame.
    /// </summary>
    private bool runOnce = true;
    /// <summary>
    /// Flipped on every Destroy update, so the bot enters Movement on every second update.
    /// </summary>
    private bool MoveBool = true;
    /// <summary>
    /// Flipped on every Destroy update, so shots go out on every second update. Both flags start
    /// true and flip together, so the Movement change and the shots fall on the same updates.
    /// </summary>
    private bool ShootBool = true;
    public bool movementAllowed = true;
    public bool shootingAllowed = true;
    /// <summary>
    /// Written by MoveRandomly; the class itself never applies it to the transform.
    /// </summary>
    public Vector3 moveVec = new Vector3(0, 0, 0);

    //Game Variables
    public float fieldOfViewAngle = 110f;           // Number of degrees, centred on forward, for the enemy see.


    /// <summary>
    /// Player fields are found by exact object name. Any player object missing from the scene
    /// leaves its field null, which NumberOfActivePlayers and FindClosestEnemy treat as absent.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "BuildABot" || Application.loadedLevelName == "BuildABot2")
        {
            Player1 = GameObject.Find("Player1");
            Player2 = GameObject.Find("Player2");
            Player3 = GameObject.Find("Player3");
            Player4 = GameObject.Find("Player4");
            WM = gameObject.GetComponent<WeaponManager>();
            // The engine must be set up with the States enum before ChangeState is given one of
            // its values.
            Initialize<States>();
            ChangeState(States.Init);
        }

    }

    void OnGUI(){
        var state = GetState();
		if ( state == null ){
			return;
		}

		// A null state means the engine has not been set up yet, for example in scenes other than
		// the two build scenes.
		if ( state.Equals( States.Init ) && runOnce ){
            runOnce = false;
            ChangeState(States.Countdown);
        }
	}
	
	
	void Init_Enter(){
    }
	
	//***************************************************
	
	public IEnumerator Countdown_Enter(){
        // With StateMachineActivated false the bot stays in Countdown and never reaches Play.
        if(StateMachineActivated)
        { 
            Debug.Log ( "Starting in 3..." );
            yield return new WaitForSeconds( 1 );
            
            Debug.Log ( "Starting in 2..." );
            yield return new WaitForSeconds( 1 );
            
            Debug.Log ( "Starting in 1..." );
            yield return new WaitForSeconds( 1 );
                        
            ChangeState(States.Play);
        }
	}
	
    //*****************************************************
    void Seek_Enter()
    {
        Debug.Log("Start Seeking");
    }
    void Seek_Update()
    {
        Debug.Log("Update Seeking");
        bool VisionBool = false;
        // With no other player left there is no one to seek: the bot has won.
        if (NumberOfActivePlayers() == 1)
        { ChangeState(States.Win); return; }
        // Order matters. The target is chosen first, then the bot moves and turns to face it, and
        // only then is sight tested, because the angle check measures from the forward vector that
        // LookAt has just set.
        FindClosestEnemy();
        MoveToEnemyLocation();
        
        VisionBool = VisabiltyCheck();
        if(VisionBool)
        { ChangeState(States.Destroy); }
    }
    void Seek_Exit()
    {
        Debug.Log("Stop Seeking (Target Found)");
    }

    /**********************************************************/

    void Destroy_Enter()
    {
        Debug.Log("Start Destroying");
    }
    void Destroy_Update()
    {
        Debug.Log("Update Destroying");
        // Starting from true, the first update sets it false and the second sets it true and
        // changes to Movement.
        MoveBool = !MoveBool;
        if (MoveBool)
        { ChangeState(States.Movement); }

        ShootBool = !ShootBool;
        if (ShootBool)
        {
            ShootTarget();
        }

        // A destroyed target compares equal to null under Unity's object equality, so a killed
        // opponent sends the bot back to Seek.
        if(playerTarget == null)
        { ChangeState(States.Seek); return; }

        transform.LookAt(playerTarget.transform);

        // Uses the same 30-unit limit as VisabiltyCheck, so a target that moves out of sight range
        // ends the attack.
        if ( (Vector3.Distance(playerTarget.transform.position, transform.position) ) > 30 )
        { ChangeState(States.Seek); }
    }
    void Destroy_Exit()
    {
        Debug.Log("Stop Destroying (Target Lost OR Destroyed)");
    }

    /**********************************************************/

    IEnumerator Movement_Enter()
    {
        // The wait depends on the bot's name, and a name outside Player1 to Player4 skips the wait
        // entirely. After the wait the bot may sidestep, and then it always returns to Destroy.
        Debug.Log("Start Movement");
        //Keep Yield Wait times unique
        //This allows the AT's to randomly move
   
        
        if (name == "Player1")
        { yield return new WaitForSeconds(1f); }
        else if (name == "Player2")
        { yield return new WaitForSeconds(1.5f); }
        else if (name == "Player3")
        { yield return new WaitForSeconds(.5f); }
        else if (name == "Player4")
        { yield return new WaitForSeconds(2f); }

        //If the WM variable isn't null
        if (WM)
        {
            MoveRandomly();
        }

        //Change to next state
        ChangeState(States.Destroy);
    }
    void Movement_Update()
    {
    }
    void Movement_Exit()
    {
        Debug.Log("Stop Movement");
    }

    /**********************************************************/
    void Play_Enter(){
		Debug.Log( "Start AI" );
	}
	void Play_Update(){
        // Only bots with one of the four player names move on to Seek; any other object stays in
        // Play.
        if (name == "Player1" || name == "Player2" || name == "Player3" || name == "Player4")
        { ChangeState(States.Seek); }
	}
	void Play_Exit(){
        Debug.Log("End of Initialize");
	}
	//*****************************************************
	
	void Win_Enter(){
		Debug.Log( "Won" );
    }
	
	//****************************************************

    private void MoveRandomly()
    {
        if(movementAllowed)
        {
            // The integer overload excludes the upper bound, so this yields 1, 2 or 3.
            int randNum = Random.Range(1, 4);
            move = true;

            switch (randNum)
            {
                case 1:
                    moveVec = new Vector3(1, 0, 0);
                    break;
                case 2:
                    moveVec = new Vector3(-1, 0, 0);
                    break;
                case 3:
                    // Forward-right is chosen only within 10 units of the target; otherwise
                    // moveVec keeps its previous value.
                    if ((Vector3.Distance(playerTarget.transform.position, transform.position)) < 10f)
                    { moveVec = new Vector3(1, 0, 1); }
                    break;
                default:
                    return;
            }
        }
    }

    private void ShootTarget()
    {
        if (shootingAllowed)
        {
            // Each of the three attempts checks the weapon's flags again, so a reload that starts
            // mid-loop stops the remaining shots.
            for (int i = 0; i < 3; i++)
            {
                if (!WM.Data.Reloading && !WM.Data.BurntOut && !WM.Melee.AttackWithMelee && WM.enabled)
                {
                    WM.FireWeapon();
                    Debug.Log("shooting");
                }
            }
        }

    }

    private void MoveToEnemyLocation()
    {
        if (movementAllowed)
        {
            // Normalizing makes the step length independent of how far away the target is.
            Vector3 forward = playerTarget.transform.position - transform.position;
            forward.Normalize();

            // For example, speed 50 at a 0.02-second frame moves the bot 1 unit toward the target.
            float value = speed * Time.deltaTime;

            transform.position = transform.position + (forward * value);

            transform.LookAt(playerTarget.transform);
        }
    }

    private bool VisabiltyCheck()
    {
        // Three tests in turn: within 30 units, inside half the view angle, and a clear line. With
        // the default 110 degrees, a target 40 degrees off forward passes and one 60 degrees off
        // fails.
        if ((Vector3.Distance(playerTarget.transform.position, transform.position)) < 30f)
        {
            Vector3 targetDirection = playerTarget.transform.position - transform.position;

            //Find Angle between player and forward vector
            float angle = Vector3.Angle(targetDirection, transform.forward);

            // Robot is within sight range of the player, now this checks to see if the angle between the player and wanderer forward is and if the angle is less then 55

            if (angle < fieldOfViewAngle * 0.5f)
            {
                // The ray has no length limit, and only a first hit on the target's child
                // CapsuleCollider counts as seeing it; any other collider in between blocks the
                // view.
                RaycastHit hit;

                // This the raycast from wanderer to player
                if (Physics.Raycast(transform.position, targetDirection, out hit) && hit.collider == playerTarget.GetComponentInChildren<CapsuleCollider>())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The bot's own Player field must be set. The first present opponent is the default target;
    /// a later one nearer than the nearest so far takes its place. Example: first at 20, Player3
    /// at 5, Player4 at 12 gives Player3.
    /// </summary>
    private Vector3 FindClosestEnemy()
    {
        // Player2 can only ever be the first pick here, so only Player3 and Player4 are compared
        // afterwards. The != test stops the first pick from being compared against itself.
        if (name == "Player1")
        {
            if (Player2 != null)
            { FirstPlayerFound = Player2; }
            else if (Player3 != null)
            { FirstPlayerFound = Player3; }
            else if (Player4 != null)
            { FirstPlayerFound = Player4; }
            Vector3 ClosestPosition = FirstPlayerFound.transform.position;
            playerTarget = FirstPlayerFound;
            float distance = Vector3.Distance(ClosestPosition, Player1.transform.position);

            if (Player3 && Player3 != FirstPlayerFound && Vector3.Distance(Player3.transform.position, Player1.transform.position) < distance)
            {
                ClosestPosition = Player3.transform.position;
                playerTarget = Player3;
                // Updated so that Player4 has to beat whichever of the earlier candidates is
                // nearer; Player4 is the last check, so no update follows it.
                distance = Vector3.Distance(ClosestPosition, Player1.transform.position);
            }

            if (Player4 && Player4 != FirstPlayerFound && Vector3.Distance(Player4.transform.position, Player1.transform.position) < distance)
            {
                ClosestPosition = Player4.transform.position;
                playerTarget = Player4;
            }

            return ClosestPosition;
        }
        else if (name == "Player2")
        {
            // Same scan as for Player1, with Player1 tried first and Player3 and Player4 then
            // compared against it.
            if (Player1 != null)
            { FirstPlayerFound = Player1; }
            else if (Player3 != null)
            { FirstPlayerFound = Player3; }
            else if (Player4 != null)
            { FirstPlayerFound = Player4; }

            Vector3 ClosestPosition = FirstPlayerFound.transform.position;
            playerTarget = FirstPlayerFound;
            float distance = Vector3.Distance(ClosestPosition, Player2.transform.position);

            if (Player3 && Player3 != FirstPlayerFound && Vector3.Distance(Player3.transform.position, Player2.transform.position) < distance)
            {
                ClosestPosition = Player3.transform.position;
                playerTarget = Player3;
                distance = Vector3.Distance(ClosestPosition, Player2.transform.position);
            }

            if (Player4 && Player4 != FirstPlayerFound && Vector3.Distance(Player4.transform.position, Player2.transform.position) < distance)
            {
                ClosestPosition = Player4.transform.position;
                playerTarget = Player4;
            }

            return ClosestPosition;
        }
        else if (name == "Player3")
        {
            if (Player1 != null)
            { FirstPlayerFound = Player1; }
            else if (Player2 != null)
            { FirstPlayerFound = Player2; }
            else if (Player4 != null)
            { FirstPlayerFound = Player4; }

            Vector3 ClosestPosition = FirstPlayerFound.transform.position;
            playerTarget = FirstPlayerFound;
            float distance = Vector3.Distance(ClosestPosition, Player3.transform.position);

            if (Player2 && Player2 != FirstPlayerFound && Vector3.Distance(Player2.transform.position, Player3.transform.position) < distance)
            {
                ClosestPosition = Player2.transform.position;
                playerTarget = Player2;
                distance = Vector3.Distance(ClosestPosition, Player3.transform.position);
            }

            if (Player4 && Player4 != FirstPlayerFound && Vector3.Distance(Player4.transform.position, Player3.transform.position) < distance)
            {
                ClosestPosition = Player4.transform.position;
                playerTarget = Player4;
            }

            return ClosestPosition;
        }
        else if (name == "Player4")
        {

            if (Player1 != null)
            { FirstPlayerFound = Player1; }
            else if (Player2 != null)
            { FirstPlayerFound = Player2; }
            else if (Player3 != null)
            { FirstPlayerFound = Player3; }

            Vector3 ClosestPosition = FirstPlayerFound.transform.position;
            playerTarget = FirstPlayerFound;
            float distance = Vector3.Distance(ClosestPosition, Player4.transform.position);

            if (Player2 && Player2 != FirstPlayerFound && Vector3.Distance(Player2.transform.position, Player4.transform.position) < distance)
            {
                ClosestPosition = Player2.transform.position;
                playerTarget = Player2;
                distance = Vector3.Distance(ClosestPosition, Player4.transform.position);
            }

            if (Player3 && Player3 != FirstPlayerFound && Vector3.Distance(Player3.transform.position, Player4.transform.position) < distance)
            {
                ClosestPosition = Player3.transform.position;
                playerTarget = Player3;
            }

            return ClosestPosition;
        }
        else
        {
            // For any other name, playerTarget is left as it was and Player1's position is
            // returned.
            Debug.Log("Yo, player not found");
            return Player1.transform.position;
        }
        
        
        
    }

    /// <summary>
    /// Uses Unity's implicit bool, so null and destroyed players are both skipped. The bot's own
    /// field counts too, which is why a count of 1 means it is the only one left.
    /// </summary>
    private int NumberOfActivePlayers()
    {
        int num = 0;

        if(Player1)
        { num++; }

        if(Player2)
        { num++; }

        if(Player3)
        { num++; }

        if(Player4)
        { num++; }

        return num;
    }

}
