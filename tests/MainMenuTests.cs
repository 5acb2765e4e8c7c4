// The main menu as a user drives it: moving with a stick or the Up/Down buttons, A to choose, B to go back.
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void OptionsToggleAndExitThenYesQuits()
	{
		// Down to HowToPlay, player 2's stick to Options, in, down twice to Mute music, toggle it, back to Play,
		// up to Exit, confirm, up to Yes, confirm.
		var lines = Play.Run("MainMenu", "3 Down\n5-6 Vertical2=-1\n8 A2\n10 Down\n12 Down\n14 A1\n16 B1\n18 Up\n20 A1\n22 Up\n24 A1", 40);
		Assert.True(OptionToggles.MuteMusicActivated);
		Assert.Equal(0f, Play.Find("Music").GetComponent<AudioSource>().volume);
		Assert.Equal("Yes", Play.Find("Menu").GetComponent<MainMenuLogic>().CurrentSelectedOption);
		Assert.Equal("frame 24: quit", lines.Last());
	}

	[Fact]
	public void PlayZoomsForLoadLevelDelayThenLoadsIntro()
	{
		Play.Run("MainMenu", "2 A1", 250);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Play.Find("Main Camera").camera.orthographicSize < 20);
		// The view narrows to the TV's part of the screen, in screen fractions.
		Assert.Equal("(x:0.15, y:0.00, width:0.75, height:1.00)", Play.Find("Main Camera").camera.rect.ToString());
		Game.Run(5);
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.NotNull(Play.Find("AutoPlayGameObject"));
	}

	[Fact]
	public void Player3TurnsTheHowToPlayPages()
	{
		var input = InputScript.Parse("3 Vertical3=-1\n5 A3\n7 RBumper3\n9 LBumper3");
		Game.Start("MainMenu");
		Game.Run(8, input);
		Assert.Equal(0f, Play.Find("ControllerMap").transform.position.z);
		Assert.Equal(-100f, Play.Find("HTPText").transform.position.z);
		Game.Run(2, input);
		Assert.Equal(-100f, Play.Find("ControllerMap").transform.position.z);
		Assert.Equal(0f, Play.Find("HTPText").transform.position.z);
	}
}
