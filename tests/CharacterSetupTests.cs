// CharacterSetup: players join, choose a body and a part for each slot, ready up, and Start takes the robots to the arena.
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterSetupTests
{
	static bool Fitted(string player, string slot, string part)
	{
		return Play.Find(player).transform.FindChild(slot + " " + part).gameObject.activeSelf;
	}

	[Fact]
	public void PlayersJoinChooseBodiesAndReachTheArena()
	{
		// Player 1 turns forward to FourArms, player 2 back to FourLegs; player 2 goes back from ready, so the first
		// Start with both needed finds one ready player and starts nothing.
		var lines = Play.Run("CharacterSetup", "2 Alpha1\n2 Alpha2\n5 RBumper1\n5 LBumper2\n15 Start1\n15 Start2\n20 B2\n30 Start1\n" +
			"32 Start2\n45 Start1", 47);
		// Until the arena loads, on the last Start, nothing went wrong; then each player has the one robot chosen.
		Assert.Equal("frame 45: loaded scene BuildABot (index 6)", lines[lines.FindIndex(l => l.Contains("loaded scene BuildABot"))]);
		Assert.DoesNotContain(lines.TakeWhile(l => !l.Contains("loaded scene BuildABot")), l => l.Contains("exception") || l.Contains("error"));
		Assert.Equal(new[] { "Player1", "Player2" }, EngineHost.SceneObjects().Select(o => o.name).Where(n => n == "Player1" || n == "Player2").OrderBy(n => n));
		Assert.True(Play.Find("Player1").GetComponent<BodyType>().Big);
		Assert.True(Play.Find("Player2").GetComponent<BodyType>().Small);
		Assert.Equal(2, Play.Find("Player2").GetComponent<PlayerNumber>().PlayerNum);
		Assert.False(Play.Find("Player1").GetComponent<CustomCharacterController>().BeingCreated);
		Assert.NotNull(Play.Find("DebugCollector"));
	}

	[Fact]
	public void PlayersChooseAPartPerSlotAndFightWithIt()
	{
		// Player 1 (FourArms) opens the head list and goes down twice; player 2 (Basic) moves right to the left arm
		// and goes down once; both lists are open at frame 27.
		string input = "2 Alpha1\n2 Alpha2\n5 RBumper1\n15 A1\n17 Vertical1=-1\n19 Vertical1=-1\n29 B1\n31 Start1\n" +
			"12 Horizontal2=1\n24 A2\n26 Vertical2=-1\n28 A2\n30 Start2\n44 Start1";
		Play.Run("CharacterSetup", input, 28);
		Assert.StartsWith("Robots Sometimes Weep", Play.Find("P1Description").GetComponent<GUIText>().text);
		Assert.StartsWith("Bouncy Bullets", Play.Find("P2Description").GetComponent<GUIText>().text);
		Assert.Equal(3, Play.Find("P1ModelSpot1").transform.childCount + Play.Find("P1ModelSpot2").transform.childCount +
			Play.Find("P1ModelSpot3").transform.childCount);
		Game.Run(18, InputScript.Parse(input));
		Assert.Contains(Game.Lines, l => l.Contains("loaded scene BuildABot"));
		Assert.True(Fitted("Player1", "Head", "RobotsSometimesWeep"));
		Assert.False(Fitted("Player1", "Head", "None"));
		Assert.True(Fitted("Player2", "LeftArm", "Bouncy"));
		Assert.False(Fitted("Player2", "LeftArm", "None"));
		// A slot never opened keeps its first part.
		Assert.True(Fitted("Player2", "Chest", "Invisibility"));
		Assert.False(Fitted("Player2", "Chest", "Meteor"));
	}

	[Fact]
	public void StartNeedsTwoReadyPlayersAndNoneStillBuilding()
	{
		// One ready player: Start starts nothing.
		string input = "2 Alpha1\n15 Start1\n30 Start1\n32 Alpha2\n32 Alpha3\n45 Start2\n60 Start1\n62 Start3\n75 Start1";
		var lines = Play.Run("CharacterSetup", input, 32);
		Assert.DoesNotContain(lines, l => l.Contains("loaded scene BuildABot"));
		Assert.True(Play.Find("P1Manager").GetComponent<P1Creation>().PlayerIsReady);
		// Two ready while a third still builds: still nothing, and no banner.
		Game.Run(30, InputScript.Parse(input));
		Assert.DoesNotContain(Game.Lines, l => l.Contains("loaded scene BuildABot"));
		Assert.False(Play.Find("Banner").activeSelf);
		// The third ready: the banner shows and Start loads the arena.
		Game.Run(13, InputScript.Parse(input));
		Assert.True(Play.Find("Banner").activeSelf);
		Game.Run(1, InputScript.Parse(input));
		Assert.Contains("frame 75: loaded scene BuildABot (index 6)", Game.Lines);
	}
}
