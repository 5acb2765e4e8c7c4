/*
 * Runs the build screen for four players. Once a short startup delay has passed, it scrolls five
 * word objects in a loop and shows them with the banner only when at least two players are ready
 * and none is still being built. The same test decides whether a Start press from any controller
 * loads SceneToLoad.
 */
using UnityEngine;

public class CreationManager : MonoBehaviour {
	public P1Creation P1;
	public P2Creation P2;
	public P3Creation P3;
	public P4Creation P4;
	/// <summary>
	/// Not serialized, so every instance starts at 0.2 seconds whatever the inspector holds; until
	/// it reaches zero, Update ignores input and neither moves the words nor updates the banner.
	/// </summary>
	[System.NonSerialized]
	public float FrameDelay = .2f;
	[System.Serializable]
	public class WordChunks
	{
		public GameObject Word1;
		public GameObject Word2;
		public GameObject Word3;
		public GameObject Word4;
		public GameObject Word5;
	}
	public WordChunks Words = new WordChunks();
	public float WordMoveSpeed = 1;
	public string SceneToLoad;
	public GameObject Banner;
	Vector3 StartPos;
	Vector3 EndPos;
	// Use this for initialization
	void Start () {
		// Fixed world positions that share the same Z, so the words slide only across X and Y.
		StartPos = new Vector3(-45.649f,3.985346f,-22.84546f);
		EndPos = new Vector3(36.96642f,-2.929621f,-22.84546f);
		// Clears the static PauseManager flag each time this scene starts.
		PauseManager.ReturningToBuildABot = false;
	}
	
	void Update () {
		if(FrameDelay > 0)
		{
			FrameDelay -= Time.deltaTime;
			return;
		}

		if(Input.GetButtonDown("Start1")||
			Input.GetButtonDown("Start2")||
			Input.GetButtonDown("Start3")||
			Input.GetButtonDown("Start4"))
		{
			int TotalPlayersReady = 0;
			if(P1.PlayerIsReady)
				TotalPlayersReady++;
			if(P2.PlayerIsReady)
				TotalPlayersReady++;
			if(P3.PlayerIsReady)
				TotalPlayersReady++;
			if(P4.PlayerIsReady)	
				TotalPlayersReady++;

			// Example: three ready with one still marked as being made gives TotalPlayersMaking 1,
			// so nothing loads; loading needs at least two ready and zero being made.
			if(TotalPlayersReady >= 2)
			{
				int TotalPlayersMaking = 0;
				if(P1.PlayerBeingMade)
					TotalPlayersMaking++;
				if(P2.PlayerBeingMade)
					TotalPlayersMaking++;
				if(P3.PlayerBeingMade)
					TotalPlayersMaking++;
				if(P4.PlayerBeingMade)	
					TotalPlayersMaking++;

				if(TotalPlayersMaking == 0)
					Application.LoadLevel(SceneToLoad);
			}
		}

		LerpWords();
		CheckForActivateBanner();
	}

	/// <summary>
	/// Uses the same rule as the Start-press check, so the banner appears exactly when a Start
	/// press would load the scene.
	/// </summary>
	public void CheckForActivateBanner()
	{
		int TotalPlayersReady = 0;
		if(P1.PlayerIsReady)
			TotalPlayersReady++;
		if(P2.PlayerIsReady)
			TotalPlayersReady++;
		if(P3.PlayerIsReady)
			TotalPlayersReady++;
		if(P4.PlayerIsReady)	
			TotalPlayersReady++;
		
		if(TotalPlayersReady >= 2)
		{
			int TotalPlayersMaking = 0;
			if(P1.PlayerBeingMade)
				TotalPlayersMaking++;
			if(P2.PlayerBeingMade)
				TotalPlayersMaking++;
			if(P3.PlayerBeingMade)
				TotalPlayersMaking++;
			if(P4.PlayerBeingMade)	
				TotalPlayersMaking++;
			
			if(TotalPlayersMaking == 0)
			{
				ChangeBannerState(true);
			}
			else
			{
				ChangeBannerState(false);
			}

		}
		else
		{
			ChangeBannerState(false);
		}
	}

	void ChangeBannerState(bool state)
	{
		Words.Word1.SetActive(state);
		Words.Word2.SetActive(state);
		Words.Word3.SetActive(state);
		Words.Word4.SetActive(state);
		Words.Word5.SetActive(state);
		Banner.SetActive(state);
	}


	void LerpWords()
	{	
		// At WordMoveSpeed 1 and 60 frames a second, each word moves about 0.017 units per frame.
		float step = WordMoveSpeed * Time.deltaTime;
	
		Words.Word1.transform.position = Vector3.MoveTowards(Words.Word1.transform.position, EndPos, step);
		Words.Word2.transform.position = Vector3.MoveTowards(Words.Word2.transform.position, EndPos, step);
		Words.Word3.transform.position = Vector3.MoveTowards(Words.Word3.transform.position, EndPos, step);
		Words.Word4.transform.position = Vector3.MoveTowards(Words.Word4.transform.position, EndPos, step);
		Words.Word5.transform.position = Vector3.MoveTowards(Words.Word5.transform.position, EndPos, step);

		// MoveTowards returns EndPos exactly once the remaining distance is within step, so this
		// equality does hold and the word snaps back to StartPos to loop.
		if(Words.Word1.transform.position == EndPos)
			Words.Word1.transform.position = StartPos;	
		if(Words.Word2.transform.position == EndPos)
			Words.Word2.transform.position = StartPos;
		if(Words.Word3.transform.position == EndPos)
			Words.Word3.transform.position = StartPos;
		if(Words.Word4.transform.position == EndPos)
			Words.Word4.transform.position = StartPos;
		if(Words.Word5.transform.position == EndPos)
			Words.Word5.transform.position = StartPos;
	}
}
