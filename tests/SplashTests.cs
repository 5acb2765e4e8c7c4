// The splash screens as the start runs them: MireRel, TeamLogo, ControllerSplashScreen, then the main menu.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SplashTests
{
	static string[] Loads(List<string> lines)
	{
		return lines.Where(l => l.Contains(": loaded scene ")).Select(l => l.Split(' ')[4]).ToArray();
	}

	[Fact]
	public void SplashScreensMoveOnByFrameCounts()
	{
		var lines = Play.Run("MireRel", "", 1130);
		Assert.Equal(new[] { "MireRel", "TeamLogo", "ControllerSplashScreen", "MainMenu" }, Loads(lines));
		Assert.False(Screen.showCursor);
	}

	[Fact]
	public void A1EndsTheFirstScreenAndSkipsTheOthers()
	{
		// MireRel takes A1 only once its fade-in is over, and then ends just itself; TeamLogo skips to the menu.
		var lines = Play.Run("MireRel", "100 A1\n200 A1\n230 A1", 240);
		Assert.Equal(new[] { "MireRel", "TeamLogo", "MainMenu" }, Loads(lines));
		Assert.Contains("frame 202: loaded scene TeamLogo (index 1)", lines);
	}

	[Fact]
	public void TReplaysTheLogoShrink()
	{
		var input = InputScript.Parse("80 T");
		Play.Run("TeamLogo", "", 80);
		var logo = Play.Find("Logo");
		Assert.Equal(1f, logo.transform.localScale.x);
		Game.Run(3, input);
		Assert.InRange(logo.transform.localScale.x, 2f, 3f);
		Game.Run(30, input);
		Assert.Equal(1f, logo.transform.localScale.x);
		Assert.True(logo.GetComponent<SpriteRenderer>().enabled);
	}
}
