// VictoryScene: the podiums rise with the players standing on them and stop one by one from the last place up,
// the winner gets confetti, the others respawn at RespawnHolder's points, then the menu offers Main Menu or Quit.
using UnityEngine;

public static partial class Scenes
{
	static partial void VictoryScene()
	{
		var go = Build.Obj("Victory");
		var victory = go.AddComponent<NewVictoryScript>();
		var menu = go.AddComponent<VictoryMenuButtons>();
		go.AddComponent<CleanLoopCams>();
		victory.PodiumMovementAmount = 10;
		victory.BetweenStepsTime = 30;
		victory.ExplosionSound = Build.Audio(go, "Explosion");
		var holder = Build.Obj("RespawnHolder");
		holder.AddComponent<RespawnPoints>();
		for (int i = 1; i <= 4; i++)
		{
			string p = "P" + i;
			var podium = Build.Obj(p + "Podium", null, new Vector3(4 * i, 0, 0));
			Build.Set(victory, p + "Podium", podium);
			Build.Set(victory, p + "StandingLocation", Build.Obj(p + "StandingLocation", podium, Vector3.up));
			Build.Set(victory, p + "Light", Build.Obj(p + "Light").AddComponent<Light>().gameObject);
			foreach (string name in new[] { "Confetti", "Spark1", "Spark2" })
				Build.Set(victory, p + name, Build.Obj(p + name).AddComponent<ParticleSystem>());
			foreach (string name in new[] { "ScrapText", "ScrappedText" })
				Build.Set(victory, p + name, Build.Obj(p + name).AddComponent<TextMesh>().gameObject);
			Build.Obj("RespawnPoint" + i, holder, new Vector3(4 * i, 0, -6)).AddComponent<RespawnObject>();
		}
		// The buttons stay hidden until SetUpMenu shows them; each has its selected and unselected sprite.
		foreach (var f in typeof(VictoryMenuButtons.Objects).GetFields())
		{
			var button = Build.Obj(f.Name);
			button.AddComponent<SpriteRenderer>();
			button.SetActive(false);
			f.SetValue(menu.Objs, button);
		}
		foreach (var f in typeof(VictoryMenuButtons.Sprites).GetFields())
			f.SetValue(menu.Images, Resources.Load<Sprite>(f.Name));
	}
}
