/*
 * Drives one selectable spot on a robot-building screen. A player's stick and buttons move focus
 * between neighbouring spots, open a browsing overlay for the spot's part type, and mark the
 * player ready. State -1 means not yet initialized, 0 means moving between spots, 1 means browsing
 * a three-slot window of models, and 2 means the player pressed Start. While browsing, the current
 * entry's models are spawned into three spinning slots, switched on in the selected robot's
 * PartsManager, and described in three GUIText fields. Static per-player flags, shared by every
 * spot, let a held stick move only once until it returns to rest.
 */
using UnityEngine;

/// <summary>
/// Only the spot whose Selected flag is true reads input, so at any moment one spot per player acts
/// on that player's controls.
/// </summary>
public class UpgradeSpot : MonoBehaviour 
    {
        #region Variables

        Sprite                  CurrentSelection;
        /// <summary>
        /// Gets PlayerReady through the P1Creation to P4Creation component that matches PNum. It
        /// also gets the PressStartToDominate and TurnOffSetupText messages through SendMessage.
        /// </summary>
        public GameObject       Manager;

        /// <summary>
        /// Highlighter is moved onto this spot or onto the current model. The other three carry
        /// GUIText whose text and font size this script sets.
        /// </summary>
        public GameObject       Highlighter,
                                Description,
                                ProList,
                                ConList;

        /// <summary>
        /// Part flags pick which model list, robot part list and description section this spot
        /// uses. Every check tests them in this order and acts on the first true one.
        /// ChangeWhatBotIndex clears all of them before setting one.
        /// </summary>
        public bool             Head    = false,
                                Chest   = false,
                                LeftArm = false,
                                RightArm= false,
                                LeftGun = false,
                                RightGun= false,
                                Back    = false,
                                InnerLegs = false,
                                OuterLegs = false;

        private int             GridX      = 0,
                                GridY      = 0,
                                SelectedGridX = 0,
                                SelectedGridY = 0;

        /// <summary>
        /// Set by ActivateButton and cleared by MoveNumbers once focus has passed to a neighbour;
        /// Update returns at once while it is false.
        /// </summary>
        public bool             Selected = false;
        /// <summary>
        /// Player number 1 to 4. It builds axis and button names, picks the static input flag, and
        /// picks which creation component hears PlayerReady.
        /// </summary>
        public int              PNum     = 0;
        /// <summary>
        /// -1 until InitializeData, then 0 navigating, 1 browsing with the overlay, 2 after Start.
        /// Moves, A and B check it before acting.
        /// </summary>
        private int             State = -1;
        /// <summary>
        /// Seconds of input ignored after this spot gains focus. It counts down in Update, stays at
        /// or below zero afterwards, and ActivateButton sets it back to 0.2.
        /// </summary>
        private float           FrameDelay = .2f;


        /// <summary>
        /// Holders whose components supply the model lists and the description text; see
        /// GetModelList and ShowDescription.
        /// </summary>
        public SpriteHolders    Lists = new SpriteHolders();
        /// <summary>
        /// Neighbouring spots used by MoveNumbers; a null neighbour means focus cannot move that
        /// way.
        /// </summary>
        public Dirs             Directions = new Dirs();

        public GameObject[,]    OptionsObj = new GameObject[3, 5];

        /// <summary>
        /// Not saved by Unity serialization, so it starts null and must be assigned at runtime
        /// before UpdateModel reads its PartsManager.
        /// </summary>
        [System.NonSerialized]
        public GameObject       SelectedRobot = null;
        public Object           ScriptToRun = null;

        /// <summary>
        /// CurIndex is the highlighted entry in the current model list and MaxIndex is that list's
        /// last index, set when previews are built. The window shows entries from ModelIndexStart
        /// up to but not including ModelIndexEnd, normally three wide.
        /// </summary>
        private int             CurIndex = 0,
                                MaxIndex = 0,
                                ModelIndexStart = 0;
        /// <summary>
        /// Three slot transforms. Spawned preview copies become their children so RotateParts can
        /// spin them and ClearModelsOnList can destroy them.
        /// </summary>
        public GameObject[]     ModelSpots = new GameObject[3];
        private int             ModelIndexEnd = 3;


        //Spefic to the upgrade spots
        public SpriteRenderer   Overlay;
        /// <summary>
        /// Robot size index: 0 selects MediumModelList, 1 BigModelLists and 2 SmallModelList.
        /// ChangeWhatBotIndex keeps it in 0 to 2.
        /// </summary>
        private int             CurrentRobot = 0;

        /// <summary>
        /// Rotate speeds are degrees added each browsing frame per slot. The totals record the
        /// angle reached, so copies spawned later start at the same angle as the spin.
        /// </summary>
        private float           M1RotateSpeed,
                                M1TotalRotation,
                                M2RotateSpeed,
                                M2TotalRotation,
                                M3RotateSpeed,
                                M3TotalRotation;

        /// <summary>
        /// One flag per player, static so every UpgradeSpot of that player shares it. A move clears
        /// it and a resting stick sets it again, so holding the stick moves focus once even when
        /// focus lands on another spot.
        /// </summary>
        static bool             P1AcceptJoystic = true,
                                P2AcceptJoystic = true,
                                P3AcceptJoystic = true,
                                P4AcceptJoystic = true;
        #endregion

        #region Standard monobehavior fuctions
        /// <summary>
        /// Each slot gets its own spin rate between 0.8 and 1.1 degrees per frame, so the three
        /// previews turn out of step.
        /// </summary>
        void Start()
        {
            M1RotateSpeed = Random.Range(.8f, 1.1f);
            M2RotateSpeed = Random.Range(.8f, 1.1f);
            M3RotateSpeed = Random.Range(.8f, 1.1f);
        }

        /// <summary>
        /// Takes the spot from -1 to navigation state 0; only the spot that already has focus pulls
        /// the Highlighter onto itself.
        /// </summary>
        public void InitializeData()
        {
            State = 0;
            if (Selected)
            {
                Highlighter.transform.position = this.transform.position;
                // A shift of 0.2 along negative z; ActivateButton and MoveBackToNumbers use the
                // same offset when the Highlighter returns to a spot.
                Highlighter.transform.position -= new Vector3(0, 0, .2f);
            }
        }
        /// <summary>
        /// Returns to state 0, for example after Start set state 2. It does not move the
        /// Highlighter or change Selected.
        /// </summary>
        public void Reactivate()
        {
            State = 0;
        }

        /// <summary>
        /// Per frame: skip unless focused, wait out FrameDelay, handle at most one input action,
        /// resize text, then spin previews while browsing.
        /// </summary>
        void Update()
        {
            if(Selected == false)
                return;

            // While the delay runs nothing else happens, including text resizing and rotation.
            if (FrameDelay > 0)
            {
                FrameDelay -= Time.deltaTime;
                return;
            }

            // Player one also accepts the Up, Down, Left and Right buttons; every other player
            // uses the stick only.
            if (PNum == 1)
                P1Input();
            else
                NotP1Input();

            //Resize the text
            Description.guiText.fontSize = Screen.height / 45;
            // Integer division scales text with the window: a 1080-pixel-high screen gives size 24
            // and 720 gives 16.
            ProList.guiText.fontSize = Screen.height / 45;
            ConList.guiText.fontSize = Screen.height / 45;

            //Rotate parts
            if (State == 1)
                RotateParts();
        }

        /// <summary>
        /// The else-if chain runs at most one action per frame: vertical first, then horizontal,
        /// then A, B and Start. The stick is re-armed only when none of those fired.
        /// </summary>
        void P1Input()
        {
            // Names get the player number appended, so PNum 2 reads Vertical2, Horizontal2, A2,
            // Start2 and B2.
            string VertAxis = "Vertical" + PNum.ToString();
            string HorzAxis = "Horizontal" + PNum.ToString();
            string SelectButton = "A" + PNum.ToString();
            string StartButton = "Start" + PNum.ToString();
            string ReturnButton = "B" + PNum.ToString();

            // 0.19 is the dead zone. Beyond it a move is attempted every frame, but the static
            // flag blocks repeats until the stick rests.
            if (Input.GetAxis(VertAxis) > .19 || Input.GetButtonDown("Up"))
                MoveUp();
            else if (Input.GetAxis(VertAxis) < -.19 || Input.GetButtonDown("Down"))
                MoveDown();
            else if (Input.GetAxis(HorzAxis) < -.19 || Input.GetButtonDown("Left"))
                MoveLeft();
            else if (Input.GetAxis(HorzAxis) > .19 || Input.GetButtonDown("Right"))
                MoveRight();
            else if (Input.GetButtonDown(SelectButton))
                SelectSprite();
            else if (Input.GetButtonDown(ReturnButton))
                MoveBackToNumbers();
            else if (Input.GetButtonDown(StartButton))
                FinishCreation();

            //Check if the sticks are at rest to allow input once more
            else if (Input.GetAxis(HorzAxis) < .19 && Input.GetAxis(HorzAxis) > -.19 && Input.GetAxis(VertAxis) < .19 && Input.GetAxis(VertAxis) > -.19)
                ReAllowJoystickInput();
        }

        /// <summary>
        /// Same chain as P1Input without the extra direction buttons. The final branch needs both
        /// axes strictly between -0.19 and 0.19.
        /// </summary>
        void NotP1Input()
        {
            string VertAxis = "Vertical" + PNum.ToString();
            string HorzAxis = "Horizontal" + PNum.ToString();
            string SelectButton = "A" + PNum.ToString();
            string StartButton = "Start" + PNum.ToString();
            string ReturnButton = "B" + PNum.ToString();

            if (Input.GetAxis(VertAxis) > .19)
                MoveUp();
            else if (Input.GetAxis(VertAxis) < -.19)
                MoveDown();
            else if (Input.GetAxis(HorzAxis) < -.19)
                MoveLeft();
            else if (Input.GetAxis(HorzAxis) > .19)
                MoveRight();
            else if (Input.GetButtonDown(SelectButton))
                SelectSprite();
            else if (Input.GetButtonDown(ReturnButton))
                MoveBackToNumbers();
            else if (Input.GetButtonDown(StartButton))
                FinishCreation();

            //Check if the sticks are at rest to allow input once more
            else if (Input.GetAxis(HorzAxis) < .19 && Input.GetAxis(HorzAxis) > -.19 && Input.GetAxis(VertAxis) < .19 && Input.GetAxis(VertAxis) > -.19)
                ReAllowJoystickInput();
        }
        #endregion

        #region I/O Functions
        /// <summary>
        /// Reports this player's shared flag; a PNum outside 1 to 4 always returns true.
        /// </summary>
        private bool CanIAllowJoysticInput()
        {
            if (PNum == 1 && !P1AcceptJoystic)
                return false;

            if (PNum == 2 && !P2AcceptJoystic)
                return false;

            if (PNum == 3 && !P3AcceptJoystic)
                return false;

            if (PNum == 4 && !P4AcceptJoystic)
                return false;

            return true;
        }

        /// <summary>
        /// Called after each permitted move, whether or not the current State let anything happen.
        /// </summary>
        private void StopAllowJoystickInput()
        {
            if (PNum == 1)
                P1AcceptJoystic = false;

            if (PNum == 2)
                P2AcceptJoystic = false;

            if (PNum == 3)
                P3AcceptJoystic = false;

            if (PNum == 4)
                P4AcceptJoystic = false;
        }
        /// <summary>
        /// Runs from the input chain whenever both axes are inside the dead zone and no button
        /// fired that frame.
        /// </summary>
        private void ReAllowJoystickInput()
        {
            if (PNum == 1)
                P1AcceptJoystic = true;

            if (PNum == 2)
                P2AcceptJoystic = true;

            if (PNum == 3)
                P3AcceptJoystic = true;

            if (PNum == 4)
                P4AcceptJoystic = true;
        }
        /// <summary>
        /// Left is direction 3 for both MoveNumbers and MoveDisplay; Right is 4, Up 1 and Down 2.
        /// In state -1 or 2 nothing moves, but the flag is still cleared.
        /// </summary>
        void MoveLeft()
        {
            bool allow = CanIAllowJoysticInput();
            if (allow)
            {
                if (State == 0)
                    MoveNumbers(3);
                else if (State == 1)
                    MoveDisplay(3);

                // The flag is cleared after the move, so a neighbour activated by this move also
                // sees it cleared until the stick rests.
                StopAllowJoystickInput();
            }
        }

        /// <summary>
        /// Direction 4, gated the same way as MoveLeft.
        /// </summary>
        void MoveRight()
        {
            bool allow = CanIAllowJoysticInput();
            if (allow)
            {
                if (State == 0)
                    MoveNumbers(4);
                else if (State == 1)
                    MoveDisplay(4);

                StopAllowJoystickInput();
            }
        }

        /// <summary>
        /// Direction 1. While browsing it steps back through the list.
        /// </summary>
        void MoveUp()
        {
            bool allow = CanIAllowJoysticInput();
            if (allow)
            {
                if (State == 0)
                    MoveNumbers(1);
                else if (State == 1)
                    MoveDisplay(1);

                StopAllowJoystickInput();
            }
        }

        /// <summary>
        /// Direction 2. While browsing it steps forward through the list.
        /// </summary>
        void MoveDown()
        {
            bool allow = CanIAllowJoysticInput();
            if (allow)
            {
                if (State == 0)
                    MoveNumbers(2);
                else if (State == 1)
                    MoveDisplay(2);

                StopAllowJoystickInput();
            }
        }

        /// <summary>
        /// Start counts only during navigation. State 2 then blocks moves, A, B and another Start
        /// until Reactivate or InitializeData sets state 0.
        /// </summary>
        void FinishCreation()
        {
            if (State == 0)
            {
                // Set before notifying, so a PNum outside 1 to 4 still leaves the spot in state 2
                // without telling any component.
                State = 2;
                //1-> P1
                //2-> P2
                //3-> P3
                //4-> P4
                if (PNum == 1)
                    Manager.GetComponent<P1Creation>().PlayerReady();
                else if (PNum == 2)
                    Manager.GetComponent<P2Creation>().PlayerReady();
                else if (PNum == 3)
                    Manager.GetComponent<P3Creation>().PlayerReady();
                else if (PNum == 4)
                    Manager.GetComponent<P4Creation>().PlayerReady();
            }
        }

        /// <summary>
        /// Hands focus to the neighbour in the given direction: the neighbour's ActivateButton
        /// takes focus, then this spot drops it. A null neighbour leaves focus unchanged. Any other
        /// direction value does nothing.
        /// </summary>
        void MoveNumbers(int dir)
        {
            switch (dir)
            {
                case 1:
                    if (Directions.Up != null)
                    {
                        Directions.Up.GetComponent<UpgradeSpot>().ActivateButton();
                        // The neighbour now has FrameDelay 0.2, so even if its Update runs later
                        // this frame it returns early and does not act on the same press.
                        Selected = false;
                    }
                    break;
                case 2:
                    if (Directions.Down != null)
                    {
                        Directions.Down.GetComponent<UpgradeSpot>().ActivateButton();
                        Selected = false;
                    }
                    break;
                case 3:
                    if (Directions.Left != null)
                    {
                        Directions.Left.GetComponent<UpgradeSpot>().ActivateButton();
                        Selected = false;
                    }
                    break;
                case 4:
                    if (Directions.Right != null)
                    {
                        Directions.Right.GetComponent<UpgradeSpot>().ActivateButton();
                        Selected = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Closes the overlay and returns to state 0. It does nothing outside state 1, which is why
        /// ChangeWhatBotIndex can call it every time. CurIndex and the window are kept, so
        /// reopening shows the same entry.
        /// </summary>
        void MoveBackToNumbers()
        {
            if (State == 1)
            {
                // The Highlighter goes back to this spot, and the previews and text are cleared.
                Overlay.enabled = false;
                State = 0;

                Highlighter.transform.position = this.gameObject.transform.position;
                Highlighter.transform.position -= new Vector3(0, 0, .2f);
                ClearDescription();

                // Only the spawned previews are removed. Robot parts that UpdateModel switched on
                // stay active.
                ClearModelsOnList();

                // Sent by name; Manager needs a matching method on one of its components.
                Manager.SendMessage("PressStartToDominate");
            }
        }

        /// <summary>
        /// A toggles the overlay: open from navigation, close while browsing, nothing in state -1
        /// or 2.
        /// </summary>
        void SelectSprite()
        {
            if (State == 0)
                ShowOverlay();
            else if (State == 1)
                MoveBackToNumbers();
        }

        /// <summary>
        /// Opens browsing with the window and CurIndex left from the last visit. Only
        /// ChangeWhatBotIndex resets them to the first three entries.
        /// </summary>
        void ShowOverlay()
        {
            State = 1;
            Manager.SendMessage("TurnOffSetupText");
            Overlay.enabled = true;
            // Previews are built first, so MaxIndex is up to date before MoveDisplay uses it.
            ShowThreeOnList(ModelIndexStart, ModelIndexEnd);
            // UpdateModel reads the list at CurIndex, so this needs a supported part and robot
            // pair and an index still in range.
            UpdateModel(GetModelList());
        }

        /// <summary>
        /// Destroys every child of the three slots. Unity's Destroy takes effect at the end of the
        /// frame, so old copies are still children until then.
        /// </summary>
        void ClearModelsOnList()
        {
            for (int q = 0; q < 3; ++q)
            {
                foreach (Transform tran in ModelSpots[q].transform)
                {
                    Destroy(tran.gameObject);
                }
            }
        }

        /// <summary>
        /// Builds previews only for the part and robot pairs GetModelList supports, so it never
        /// passes a null list. Other pairs leave the slots empty and MaxIndex unchanged. Leg parts
        /// use AssignThreeLegs because each entry has two models.
        /// </summary>
        void ShowThreeOnList(int startIndex, int endIndex)
        {
            if (Head)
            {
                if (CurrentRobot == 0)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 1)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 2)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (Chest)
            {
                if (CurrentRobot == 0)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 1)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (LeftArm)
            {
                if (CurrentRobot == 0)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 1)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 2)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (RightArm)
            {
                if(CurrentRobot == 1)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (LeftGun)
            {
                if (CurrentRobot == 1)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (RightGun)
            {
                if (CurrentRobot == 0)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 1)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 2)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (Back)
            {
                if (CurrentRobot == 0)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 2)
                    AssignThreeModels(GetModelList(), startIndex, endIndex);
            }
            else if (InnerLegs)
            {
                if (CurrentRobot == 0)
                    AssignThreeLegs(GetModelList(), startIndex, endIndex);
                else if (CurrentRobot == 2)
                    AssignThreeLegs(GetModelList(), startIndex, endIndex);
            }
            else if (OuterLegs)
            {
                if (CurrentRobot == 2)
                    AssignThreeLegs(GetModelList(), startIndex, endIndex);
            }
        }

        /// <summary>
        /// Puts entries start to end-1 into slots 0, 1 and 2 and stops early at the end of the
        /// list. For example, start 2 and end 5 with seven entries put entries 2, 3 and 4 into
        /// slots 0, 1 and 2.
        /// </summary>
        void AssignThreeModels(System.Collections.Generic.List<ModelsAndTypes> temp, int start = 0, int end = 3)
        {
            // Refreshed on every rebuild; an empty list gives -1.
            MaxIndex = temp.Count - 1;
            GameObject tempObj = null;

            int q = 0;
            for (int i = start; i < temp.Count; ++i)
            {
                // End is exclusive, so a normal window never exceeds the three slots.
                if (i >= end)
                    break;

                if (temp[i].Model1 != null)
                {
                    tempObj = Instantiate(temp[i].Model1) as GameObject;
                    tempObj.transform.position = ModelSpots[q].transform.position;
                    if (q == 0)
                    {
                        // Turned about the slot's vertical axis by the slot's total rotation so
                        // the new copy matches the current spin angle.
                        tempObj.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M1TotalRotation);

                        // The medium robot's HomingBullet left arm is lowered one unit in world
                        // space.
                        if (LeftArm && CurrentRobot == 0 && tempObj.GetComponent<PartType>().Power == UpgradesEnums.UpgradeIds.HomingBullet)
                            tempObj.transform.position -= new Vector3(0, 1, 0);
                    }
                    else if (q == 1)
                    {
                        tempObj.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M2TotalRotation);

                        if (LeftArm && CurrentRobot == 0 && tempObj.GetComponent<PartType>().Power == UpgradesEnums.UpgradeIds.HomingBullet)
                            tempObj.transform.position -= new Vector3(0, 1, 0);
                    }
                    else if (q == 2)
                    {
                        tempObj.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M3TotalRotation);

                        if (LeftArm && CurrentRobot == 0 && tempObj.GetComponent<PartType>().Power == UpgradesEnums.UpgradeIds.HomingBullet)
                            tempObj.transform.position -= new Vector3(0, 1, 0);
                    }
                    // Parented after placement, so world position and rotation are kept and the
                    // copy becomes part of this slot.
                    tempObj.transform.parent = ModelSpots[q].transform;
                }
                if (i == CurIndex)
                {
                    // The Highlighter follows the current entry. For the lowered HomingBullet arm
                    // it is raised one unit back to the slot's height.
                    Highlighter.transform.position = tempObj.transform.position;
                    if (LeftArm && CurrentRobot == 0 && tempObj.GetComponent<PartType>().Power == UpgradesEnums.UpgradeIds.HomingBullet)
                        Highlighter.transform.position = tempObj.transform.position + new Vector3(0, 1, 0);
                }
                // The slot counter advances even when an entry has no Model1, so slot q always
                // holds entry start+q.
                ++q;
            }
        }

        /// <summary>
        /// Same slot filling as AssignThreeModels, but each entry may spawn both Model1 and Model2
        /// into one slot, and both are lowered one unit.
        /// </summary>
        void AssignThreeLegs(System.Collections.Generic.List<ModelsAndTypes> temp, int start = 0, int end = 3)
        {
            MaxIndex = temp.Count - 1;
            GameObject tempObj1 = null,
                tempObj2 = null;

            int q = 0;
            for (int i = start; i < temp.Count; ++i)
            {
                if (i >= end)
                    break;

                if (temp[i].Model1 != null)
                {
                    tempObj1 = Instantiate(temp[i].Model1) as GameObject;
                    tempObj1.transform.position = ModelSpots[q].transform.position;
                    if (q == 0)
                        tempObj1.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M1TotalRotation);
                    else if (q == 1)
                        tempObj1.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M2TotalRotation);
                    else if (q == 2)
                        tempObj1.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M3TotalRotation);
                    tempObj1.transform.parent = ModelSpots[q].transform;
                    // The shift is applied in world space after parenting, so the copy sits one
                    // unit below the slot.
                    tempObj1.transform.position -= new Vector3(0, 1, 0);
                }
                if (temp[i].Model2 != null)
                {
                    tempObj2 = Instantiate(temp[i].Model2) as GameObject;
                    tempObj2.transform.position = ModelSpots[q].transform.position;
                    if (q == 0)
                        tempObj2.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M1TotalRotation);
                    else if (q == 1)
                        tempObj2.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M2TotalRotation);
                    else if (q == 2)
                        tempObj2.transform.RotateAround(ModelSpots[q].transform.position, Vector3.up, M3TotalRotation);
                    tempObj2.transform.parent = ModelSpots[q].transform;
                    tempObj2.transform.position -= new Vector3(0, 1, 0);
                }

                if (i == CurIndex)
                    Highlighter.transform.position = ModelSpots[q].transform.position;

                ++q;
            }
        }

        /// <summary>
        /// Runs once per Update while browsing. Angles are per frame, not scaled by Time.deltaTime,
        /// so spin speed follows the frame rate.
        /// </summary>
        void RotateParts()
        {
            if (ModelSpots[0].transform.childCount > 0)
            {
                foreach (Transform tran in ModelSpots[0].transform)
                {
                    tran.RotateAround(ModelSpots[0].transform.position, Vector3.up, M1RotateSpeed);
                }

                // The total grows only while the slot holds copies, so an empty slot keeps its
                // last angle for the next spawn.
                M1TotalRotation += M1RotateSpeed;
            }

            if (ModelSpots[1].transform.childCount > 0)
            {
                foreach (Transform tran in ModelSpots[1].transform)
                {
                    tran.RotateAround(ModelSpots[1].transform.position, Vector3.up, M2RotateSpeed);
                }

                M2TotalRotation += M2RotateSpeed;
            }

            if (ModelSpots[2].transform.childCount > 0)
            {
                foreach (Transform tran in ModelSpots[2].transform)
                {
                    tran.RotateAround(ModelSpots[2].transform.position, Vector3.up, M3RotateSpeed);
                }

                M3TotalRotation += M3RotateSpeed;
            }
        }

        /// <summary>
        /// Moves the highlight through the current list and keeps it inside the window. Up (1)
        /// steps back and Down (2) steps forward, both wrapping around; Left and Right only rebuild
        /// the same view. For example, with six entries (MaxIndex 5), Up from 0 wraps to 5 and the
        /// window becomes 3 to 6; Down from 2 to 3 reaches the end, so the window slides to 1 to 4.
        /// </summary>
        void MoveDisplay(int dir)
        {
            bool    PushRight = false,
                    PushLeft  = false,
                    JumpLeft  = false,
                    JumpRight = false;

            switch (dir)
            {
                case 1:
                    CurIndex--;
                    PushLeft = true;
                    if (CurIndex < 0)
                    {
                        CurIndex = MaxIndex;
                        // Wrapping to the last entry moves the window to the end of the list.
                        JumpRight = true;
                    }
                    break;
                case 2:
                    CurIndex++;
                    PushRight = true;
                    if (CurIndex > MaxIndex)
                    {
                        CurIndex = 0;
                        JumpLeft = true;
                    }
                break;
            }

            // Jumps are checked before pushes because a wrap also sets a push flag, and the jump
            // must win.
            if (JumpRight)
            {
                ModelIndexEnd = MaxIndex + 1;
                ModelIndexStart = ModelIndexEnd - 3;
                // Clamped for short lists: with two entries the end is 2 and start would be -1, so
                // start becomes 0 and only two slots fill.
                if (ModelIndexStart < 0)
                    ModelIndexStart = 0;
            }
            else if (JumpLeft)
            {
                ModelIndexEnd = 3;
                ModelIndexStart = 0;
            }
            else if (PushLeft)
            {
                // A step past either edge slides the window by one, keeping it three wide.
                if (CurIndex < ModelIndexStart)
                {
                    ModelIndexEnd--;
                    ModelIndexStart--;
                }
            }
            else if (PushRight)
            {
                if (CurIndex >= ModelIndexEnd)
                {
                    ModelIndexEnd++;
                    ModelIndexStart++;
                }
            }

            // The view is rebuilt from scratch on every step; ShowThreeOnList also refreshes
            // MaxIndex.
            ClearModelsOnList();
            ShowThreeOnList(ModelIndexStart, ModelIndexEnd);
            UpdateModel(GetModelList());
        }

        /// <summary>
        /// On the selected robot, switches on every part in the matching PartsManager list whose
        /// PartType.Power equals the current entry's Type, and switches off the rest. Section codes
        /// for ShowDescription are 1 head, 2 chest, 3 arms, 4 guns, 5 back and 6 legs.
        /// </summary>
        void UpdateModel(System.Collections.Generic.List<ModelsAndTypes> ModelList)
        {
            //Depending on what the spot is activate the correct model and deactivate the rest
            if (Head)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().Heads;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        // Text is shown only when a robot part matches. If none matches, the
                        // previous description stays on screen.
                        ShowDescription(1, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (Chest)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().Chests;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(2, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (LeftArm)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().LeftArms;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(3, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (RightArm)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().RightArms;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(3, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (LeftGun)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().LeftGuns;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(4, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (RightGun)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().RightGuns;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(4, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (Back)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().Backs;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(5, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
            else if (InnerLegs)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().InnerLeftLegs;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(6, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }

                // Legs update both sides, so the inner left and inner right legs change together.
                tempList = SelectedRobot.GetComponent<PartsManager>().InnerRightLegs;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(6, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);

                }
            }
            else if (OuterLegs)
            {
                System.Collections.Generic.List<GameObject> tempList = SelectedRobot.GetComponent<PartsManager>().OuterLeftLegs;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(6, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }

                // Outer legs likewise update the right side after the left.
                tempList = SelectedRobot.GetComponent<PartsManager>().OuterRightLegs;
                for (int q = 0; q < tempList.Count; ++q)
                {
                    if (tempList[q].GetComponent<PartType>().Power == ModelList[CurIndex].Type)
                    {
                        tempList[q].SetActive(true);
                        ShowDescription(6, ModelList[CurIndex].Type);
                    }
                    else
                        tempList[q].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Picks the model list for the active part flag and robot size. Every list is read from
        /// components on Lists.HeadSprites, whatever the part. The pairs covered here match those
        /// in ShowThreeOnList.
        /// </summary>
        System.Collections.Generic.List<ModelsAndTypes> GetModelList()
        {
            if (Head)
            {
                if(CurrentRobot == 0)
                    return Lists.HeadSprites.GetComponent<MediumModelList>().Head;
                else if(CurrentRobot == 1)
                    return Lists.HeadSprites.GetComponent<BigModelLists>().Head;
                else if(CurrentRobot == 2)
                    return Lists.HeadSprites.GetComponent<SmallModelList>().Head;
            }
            else if (Chest)
            {
                if (CurrentRobot == 0)
                    return Lists.HeadSprites.GetComponent<MediumModelList>().Chest;
                else if (CurrentRobot == 1)
                    return Lists.HeadSprites.GetComponent<BigModelLists>().Chest;
            }
            else if (LeftArm)
            {
                if (CurrentRobot == 0)
                    return Lists.HeadSprites.GetComponent<MediumModelList>().LeftArm;
                else if (CurrentRobot == 1)
                    return Lists.HeadSprites.GetComponent<BigModelLists>().LeftArm;
                else if (CurrentRobot == 2)
                    return Lists.HeadSprites.GetComponent<SmallModelList>().LeftArm;
            }
            else if (RightArm)
            {
                if (CurrentRobot == 1)
                    return Lists.HeadSprites.GetComponent<BigModelLists>().RightArm;
            }
            else if (LeftGun)
            {
                if (CurrentRobot == 1)
                    return Lists.HeadSprites.GetComponent<BigModelLists>().LeftGun;
            }
            else if (RightGun)
            {
                if (CurrentRobot == 0)
                    return Lists.HeadSprites.GetComponent<MediumModelList>().RightGun;
                else if (CurrentRobot == 1)
                    return Lists.HeadSprites.GetComponent<BigModelLists>().RightGun;
                else if (CurrentRobot == 2)
                    return Lists.HeadSprites.GetComponent<SmallModelList>().RightGun;
            }
            else if (Back)
            {
                if (CurrentRobot == 0  )
                    return Lists.HeadSprites.GetComponent<MediumModelList>().Back;
                else if (CurrentRobot == 2)
                    return Lists.HeadSprites.GetComponent<SmallModelList>().Back;
            }
            else if (InnerLegs)
            {
                if (CurrentRobot == 0)
                    return Lists.HeadSprites.GetComponent<MediumModelList>().InnerLeg;
                else if (CurrentRobot == 2)
                    return Lists.HeadSprites.GetComponent<SmallModelList>().InnerLegs;
            }
            else if (OuterLegs)
            {
                if (CurrentRobot == 2)
                    return Lists.HeadSprites.GetComponent<SmallModelList>().OuterLegs;
            }

            // Reached for unsupported pairs such as RightArm on robot 0, or when no part flag is
            // set.
            return null;
        }

        /// <summary>
        /// Steps the robot size by i and sets the part type, resetting the highlight to entry 0 and
        /// the window to 0 to 3. It ends by leaving browsing if the overlay is open.
        /// </summary>
        public void ChangeWhatBotIndex(int i, int type)
        {
            CurrentRobot += i;
            ModelIndexStart = 0;
            ModelIndexEnd = 3;
            CurIndex = 0;

            // Wraps past either end rather than taking a modulus: 2 plus 1 gives 0, and 0 minus 1
            // gives 2.
            if (CurrentRobot > 2)
                CurrentRobot = 0;
            else if (CurrentRobot < 0)
                CurrentRobot = 2;

            // Type codes 1 to 9 map to Head, Chest, LeftArm, RightArm, LeftGun, RightGun, Back,
            // InnerLegs and OuterLegs. Any other value keeps the current part flags.
            switch (type)
            {
                case 1:
                    TurnAllOff();
                    Head = true;
                    break;
                case 2:
                    TurnAllOff();
                    Chest = true;
                    break;
                case 3:
                    TurnAllOff();
                    LeftArm = true;
                    break;
                case 4:
                    TurnAllOff();
                    RightArm = true;
                    break;
                case 5:
                    TurnAllOff();
                    LeftGun = true;
                    break;
                case 6:
                    TurnAllOff();
                    RightGun = true;
                    break;
                case 7:
                    TurnAllOff();
                    Back = true;
                    break;
                case 8:
                    TurnAllOff();
                    InnerLegs = true;
                    break;
                case 9:
                    TurnAllOff();
                    OuterLegs = true;
                    break;
            }
            // Needed because the open previews and CurIndex may no longer fit the new list.
            MoveBackToNumbers();
        }

        /// <summary>
        /// Clears every part flag so the following assignment leaves exactly one set.
        /// </summary>
        void TurnAllOff()
        {
            Head = false;
            Chest = false;
            LeftArm = false;
            RightArm = false;
            LeftGun = false;
            RightGun = false;
            Back = false;
            InnerLegs = false;
            OuterLegs = false;
        }

        /// <summary>
        /// Numbers parts from 0, listing left and right legs separately. These values differ from
        /// the 1 to 9 type codes ChangeWhatBotIndex accepts.
        /// </summary>
        public enum PartTypes
        {
            Head = 0,
            Chest,
            LeftArm,
            RightArm,
            LeftGun,
            RightGun,
            Back,
            InnerLeftLeg,
            InnerRightLeg,
            OuterLeftLeg,
            OuterRightLeg
        }

        /// <summary>
        /// Serializable so the holders can be assigned in the Inspector. ShowDescription reads a
        /// SpriteList from the holder for each section.
        /// </summary>
        [System.Serializable]
        public class SpriteHolders
        {
            public GameObject   HeadSprites,
                                ChestSprites,
                                ArmSprites,
                                GunSprites,
                                BackSprites,
                                LegSprites;
        }

        /// <summary>
        /// Serializable neighbour references set in the Inspector for focus movement.
        /// </summary>
        [System.Serializable]
        public class Dirs
        {
            public GameObject   Left,
                                Right,
                                Up,
                                Down;
        }

        /// <summary>
        /// Clears the three texts, then fills them from the entry whose Type matches in the
        /// section's SpriteList. If several entries match, the last one wins. If none match, or the
        /// section is outside 1 to 6, the texts stay empty.
        /// </summary>
        void ShowDescription(int section, UpgradesEnums.UpgradeIds type)
        {
            ClearDescription();
            // The new list is replaced inside each case; it matters only for sections outside 1 to
            // 6.
            System.Collections.Generic.List<SpriteList.SSPair> tx = new System.Collections.Generic.List<SpriteList.SSPair>();
            switch (section)
            {
                case 1:
                    tx = Lists.HeadSprites.GetComponent<SpriteList>().SpriteAndScript;
                    foreach (SpriteList.SSPair i in tx)
                    {
                        // The search does not stop at a match, so a later duplicate overwrites the
                        // earlier one.
                        if (i.Type == type)
                        {
                            Description.guiText.text = i.Description;
                            ProList.guiText.text = i.Pro;
                            ConList.guiText.text = i.Con;
                        }
                    }

                break;
                case 2:
                    tx = Lists.ChestSprites.GetComponent<SpriteList>().SpriteAndScript;
                    foreach (SpriteList.SSPair i in tx)
                    {
                        if (i.Type == type)
                        {
                            Description.guiText.text = i.Description;
                            ProList.guiText.text = i.Pro;
                            ConList.guiText.text = i.Con;
                        }
                    }
                break;
                case 3:
                    tx = Lists.ArmSprites.GetComponent<SpriteList>().SpriteAndScript;
                    foreach (SpriteList.SSPair i in tx)
                    {
                        if (i.Type == type)
                        {
                            Description.guiText.text = i.Description;
                            ProList.guiText.text = i.Pro;
                            ConList.guiText.text = i.Con;
                        }
                    }
                break;
                case 4:
                    tx = Lists.GunSprites.GetComponent<SpriteList>().SpriteAndScript;
                    foreach (SpriteList.SSPair i in tx)
                    {
                        if (i.Type == type)
                        {
                            Description.guiText.text = i.Description;
                            ProList.guiText.text = i.Pro;
                            ConList.guiText.text = i.Con;
                        }
                    }
                break;
                case 5:
                    tx = Lists.BackSprites.GetComponent<SpriteList>().SpriteAndScript;
                    foreach (SpriteList.SSPair i in tx)
                    {
                        if (i.Type == type)
                        {
                            Description.guiText.text = i.Description;
                            ProList.guiText.text = i.Pro;
                            ConList.guiText.text = i.Con;
                        }
                    }
                break;
                case 6:
                    tx = Lists.LegSprites.GetComponent<SpriteList>().SpriteAndScript;
                    foreach (SpriteList.SSPair i in tx)
                    {
                        if (i.Type == type)
                        {
                            Description.guiText.text = i.Description;
                            ProList.guiText.text = i.Pro;
                            ConList.guiText.text = i.Con;
                        }
                    }
                break;
            }
        }

        /// <summary>
        /// Empties all three text fields. It runs before every description and when browsing
        /// closes.
        /// </summary>
        void ClearDescription()
        {
            Description.guiText.text = string.Empty;
            ProList.guiText.text = string.Empty;
            ConList.guiText.text = string.Empty;
        }

        /// <summary>
        /// MoveNumbers calls this on a neighbour; private access works because both are UpgradeSpot
        /// instances. State is not changed, so a spot still at -1 gains focus but ignores moves.
        /// </summary>
        void ActivateButton()
        {
            Selected = true;
            // Restarting the delay keeps the press that moved focus from acting on this spot as
            // well.
            FrameDelay = .2f;
            Highlighter.transform.position = this.transform.position;
            Highlighter.transform.position -= new Vector3(0, 0, .2f);
        }
        #endregion
    }
