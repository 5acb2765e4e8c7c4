// The character set-up: each player joins, turns through the three robot bodies and picks a part for each of the six
// slots (P1Creation to P4Creation, each with its UpgradeSpots One to Six); once two or more are ready, CreationManager
// loads the arena on Start.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static partial void CharacterSetup()
	{
		// The report of each match (DebugScript) is on, under Application.dataPath/DEBUGINFO.
		var debug = Build.Obj("DebugCollector");
		debug.AddComponent<DebugScript>().CollectDebugInfo = true;
		// The floor the robots on show stand on.
		Build.Box("Terrain", new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200));
		// The upgrade lists: PopulateUpgradeLists gives each SpriteList the texts of what PowerUpCatagories offers, and
		// the head list holds each body's part models per slot, from the parts catalogue (a leg's right one as Model2).
		var lists = new UpgradeSpot.SpriteHolders();
		foreach (var f in typeof(UpgradeSpot.SpriteHolders).GetFields())
		{
			var list = Build.Obj(f.Name);
			list.AddComponent<SpriteList>();
			f.SetValue(lists, list);
		}
		lists.HeadSprites.AddComponent<PowerUpCatagories>();
		var populate = lists.HeadSprites.AddComponent<PopulateUpgradeLists>();
		foreach (var f in typeof(UpgradeSpot.SpriteHolders).GetFields())
			Build.Set(populate.ObjectLists, f.Name.Replace("Sprites", ""), f.GetValue(lists));
		var parts = Resources.Load<GameObject>("Parts").transform;
		foreach (Component models in new Component[] { lists.HeadSprites.AddComponent<MediumModelList>(),
			lists.HeadSprites.AddComponent<BigModelLists>(), lists.HeadSprites.AddComponent<SmallModelList>() })
			foreach (var f in models.GetType().GetFields())
			{
				string slot = f.Name.Contains("Leg") ? f.Name.Substring(0, 5) + "LeftLeg " : f.Name + " ";
				foreach (Transform part in parts)
					if (part.name.StartsWith(slot))
						((List<ModelsAndTypes>)f.GetValue(models)).Add(new ModelsAndTypes
						{
							Model1 = part.gameObject,
							Model2 = slot.EndsWith("Leg ") ? parts.FindChild(part.name.Replace("Left", "Right")).gameObject : null,
							Type = part.GetComponent<PartType>().Power,
						});
			}
		// The banner and its words show once the match can start.
		var manager = Build.Obj("CreationManager").AddComponent<CreationManager>();
		manager.SceneToLoad = "BuildABot";
		manager.Banner = Build.Obj("Banner");
		manager.Banner.SetActive(false);
		foreach (var f in typeof(CreationManager.WordChunks).GetFields())
		{
			var word = Build.Obj(f.Name);
			word.SetActive(false);
			f.SetValue(manager.Words, word);
		}
		var creations = new Component[4];
		for (int n = 1; n <= 4; n++) creations[n - 1] = Build.Obj("P" + n + "Manager").AddComponent("P" + n + "Creation");
		string[] spotNames = { "One", "Two", "Three", "Four", "Five", "Six" }, spotSlots = { "Head", "LeftArm", "InnerLegs", "Back", "RightGun", "Chest" };
		Color[] colors = { Color.blue, Color.green, Color.yellow, Color.white };
		for (int n = 1; n <= 4; n++)
		{
			// Each player's screen: objects named after the creation manager's fields, with the player's number first.
			Component c = creations[n - 1];
			GameObject Field(string name, Vector3 at = default(Vector3))
			{
				var go = Build.Obj("P" + n + name, null, at);
				Build.Set(c, name, go);
				return go;
			}
			Build.Set(manager, "P" + n, c);
			for (int i = 0; i < 4; i++) Build.Set(c, "P" + (i + 1) + "Manager", creations[i]);
			Build.Set(c, "Manager", manager.gameObject);
			Build.Set(c, "DebugCollector", debug);
			Build.Set(c, "PlayerColor", colors[n - 1]);
			foreach (string body in new[] { "Basic", "FourArms", "FourLegs" })
				Build.Set(c.GetType().GetField("Robots").GetValue(c), body, Resources.Load<GameObject>("Robots/" + body));
			object backgrounds = c.GetType().GetField("Backgrounds").GetValue(c);
			foreach (var f in backgrounds.GetType().GetFields()) f.SetValue(backgrounds, Resources.Load<Sprite>(f.Name));
			Build.Set(c, "PressA", Resources.Load<Sprite>("PressA"));
			Build.Set(c, "Ready", Resources.Load<Sprite>("Ready"));
			Field("BackGround");
			var stamp = Field("Text");
			stamp.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PressA");
			stamp.AddComponent<ParticleSystem>();
			foreach (string name in new[] { "Setup", "BotsText" }) Field(name).AddComponent<GUIText>().enabled = false;
			foreach (string name in new[] { "LBumper", "RBumper" }) Field(name).AddComponent<SpriteRenderer>().enabled = false;
			// The chosen body stands in front, the others behind it, in a row of its own for each player.
			for (int i = 0; i < 4; i++) Field(i == 0 ? "HiglightedPos" : "OffScreenPos" + i, new Vector3(n * 10 - 25, 1, i * 10));
			// The six slots, two to a row; the stick moves between them.
			var highlighter = Build.Obj("P" + n + "Highlighter");
			var overlay = Build.Obj("P" + n + "Overlay").AddComponent<SpriteRenderer>();
			overlay.enabled = false;
			var texts = new GameObject[3];
			var modelSpots = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				texts[i] = Build.Obj("P" + n + new[] { "Description", "ProList", "ConList" }[i]);
				texts[i].AddComponent<GUIText>();
				modelSpots[i] = Build.Obj("P" + n + "ModelSpot" + (i + 1));
			}
			var spots = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				spots[i] = Field(spotNames[i]);
				spots[i].AddComponent<SpriteRenderer>();
				var spot = spots[i].AddComponent<UpgradeSpot>();
				spot.Manager = c.gameObject;
				spot.Highlighter = highlighter;
				spot.Description = texts[0];
				spot.ProList = texts[1];
				spot.ConList = texts[2];
				spot.Overlay = overlay;
				spot.ModelSpots = modelSpots;
				spot.Lists = lists;
				spot.PNum = n;
				spot.Selected = i == 0;
				Build.Set(spot, spotSlots[i], true);
			}
			for (int i = 0; i < 6; i++)
			{
				var to = spots[i].GetComponent<UpgradeSpot>().Directions;
				if (i % 2 == 0) to.Right = spots[i + 1]; else to.Left = spots[i - 1];
				if (i > 1) to.Up = spots[i - 2];
				if (i < 4) to.Down = spots[i + 2];
			}
		}
	}
}
