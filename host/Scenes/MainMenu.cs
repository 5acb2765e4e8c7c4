// The main menu: MainMenuLogic with the buttons, pages and check marks it moves, fades and swaps the sprites of, the
// camera it zooms into the TV, the TV's static, the dials, the music, and the AutoPlayGameObject kept for the arena.
using UnityEngine;

public static partial class Scenes
{
	static partial void MainMenu()
	{
		var cam = Build.Obj("Main Camera", null, new Vector3(0, 0, -30));
		cam.AddComponent<Camera>().orthographicSize = 20;
		cam.AddComponent<AudioSource>();
		var menu = Build.Obj("Menu").AddComponent<MainMenuLogic>();
		menu.Cam = cam;
		// Every other object it names is a sprite named as its field; its sprites are placeholders named so too.
		foreach (var f in typeof(MainMenuLogic).GetFields())
		{
			if (f.FieldType == typeof(Sprite)) f.SetValue(menu, Resources.Load<Sprite>(f.Name));
			if (f.FieldType != typeof(GameObject) || f.Name == "Cam" || f.Name == "SFXSource") continue;
			var go = Build.Obj(f.Name);
			go.AddComponent<SpriteRenderer>();
			f.SetValue(menu, go);
		}
		// The check marks sit on their rows and the static on the TV, so they move with them.
		menu.FullscreenCheck.transform.parent = menu.FullscreenButton.transform;
		menu.MuteAllSoundCheck.transform.parent = menu.MuteAllSoundButton.transform;
		menu.MuteMusicCheck.transform.parent = menu.MuteMusicButton.transform;
		menu.Static.transform.parent = menu.TV.transform;
		var noise = menu.Static.AddComponent<StaticScript>();
		noise.Static = menu.Static;
		for (int i = 1; i <= 6; i++) Build.Set(noise, "Static" + i, Resources.Load<Sprite>("Static" + i));
		menu.Dial1.AddComponent<MenuDials>().WhatDial = "Top";
		menu.Dial2.AddComponent<MenuDials>().WhatDial = "Bottom";
		var music = Build.Obj("Music");
		Build.Audio(music, "MenuMusic", true);
		music.AddComponent<BGMusicManager>();
		Build.Obj("AutoPlayGameObject").AddComponent<PersistentScriptForAutoPlay>();
	}
}
