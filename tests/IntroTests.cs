// The intro as the start runs it: the animation's events step FireworkCallObj through the story, then CharacterSetup.
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void IntroStepsThroughItsEventsThenLoadsCharacterSetup()
	{
		Play.Run("Intro", "", 121);
		Assert.Equal(3, EngineHost.SceneObjects().Count(o => o.name == "Firework(Clone)"));
		Game.Run(680);
		Assert.Equal("Intro/bigBot", Play.Find("1Sprite").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Intro", Application.loadedLevelName);
		Game.Run(10);
		Assert.Contains(Game.Lines, l => l.EndsWith("loaded scene CharacterSetup (index 5)"));
	}

	[Fact]
	public void AnyPadsStartSkipsToCharacterSetup()
	{
		var lines = Play.Run("Intro", "5 Start4", 6);
		Assert.Contains("frame 5: loaded scene CharacterSetup (index 5)", lines);
	}
}
