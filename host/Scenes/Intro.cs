// The intro: FireworkCallObj's steps, sent in order by the intro animation's events, change the seven sprites, play the
// narration and set off the fireworks; the last, CallCameras, loads CharacterSetup.
using UnityEngine;

public static partial class Scenes
{
	static partial void Intro()
	{
		Build.Obj("FireworkLoc1").AddComponent<SpawnFirework>();
		for (int i = 1; i <= 7; i++) Build.Obj(i + "Sprite").AddComponent<SpriteRenderer>();
		var intro = Build.Obj("Intro");
		intro.AddComponent<AudioSource>();
		var calls = intro.AddComponent<FireworkCallObj>();
		for (int i = 1; i <= 15; i++) Build.Set(calls, "Intro" + i, Resources.Load<AudioClip>("Intro/Intro" + i));
		var steps = "Voice1 Voice2 Voice3 FireworkCall SetEMark ShowPlayers ExplodeAll SmileFace PlayerKills";
		steps += " DestroyPlayer1 DestroyPlayer2 DestroyPlayer3 DestroyPlayer4 DestroyPlayer5 SetQMark";
		for (int i = 1; i <= 11; i++) steps += " part" + i;
		intro.AddComponent<AnimationEvents>().Events = (steps + " CallCameras").Split(' ');
		// The debug tool that goes back to the main menu on B1, the one button the intro leaves free.
		intro.AddComponent<MainMenuReturn>();
	}
}
