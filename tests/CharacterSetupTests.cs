// CharacterSetup: players join, choose a body and a part for each slot, ready up, and Start takes the robots to the arena;
// reached as the program reaches it (Play.StartSetUp), frames counted from its load.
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
		Play.StartSetUp("4 Alpha1\n4 Alpha2\n7 RBumper1\n7 LBumper2\n17 Start1\n17 Start2\n22 B2\n32 Start1\n34 Start2\n47 Start1");
		var lines = Play.Until(48);
		// The arena loads on the last Start, and nothing went wrong up to its first frame; each player has the one robot chosen.
		Assert.Equal($"frame {Play.At(47)}: loaded scene BuildABot (index 6)", lines[lines.FindIndex(l => l.Contains("loaded scene BuildABot"))]);
		Assert.DoesNotContain(lines, l => l.Contains("exception") || l.Contains("error"));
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
		// and goes down once; both lists are open at frame 29.
		Play.StartSetUp("4 Alpha1\n4 Alpha2\n7 RBumper1\n17 A1\n19 Vertical1=-1\n21 Vertical1=-1\n31 B1\n33 Start1\n" +
			"14 Horizontal2=1\n26 A2\n28 Vertical2=-1\n30 A2\n32 Start2\n46 Start1");
		Play.Until(29);
		Assert.StartsWith("Robots Sometimes Weep", Play.Find("P1Description").GetComponent<GUIText>().text);
		Assert.StartsWith("Bouncy Bullets", Play.Find("P2Description").GetComponent<GUIText>().text);
		Assert.Equal(3, Play.Find("P1ModelSpot1").transform.childCount + Play.Find("P1ModelSpot2").transform.childCount +
			Play.Find("P1ModelSpot3").transform.childCount);
		Assert.Contains(Play.Until(47), l => l.Contains("loaded scene BuildABot"));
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
		Play.StartSetUp("4 Alpha1\n17 Start1\n32 Start1\n34 Alpha2\n34 Alpha3\n47 Start2\n62 Start1\n64 Start3\n77 Start1");
		Assert.DoesNotContain(Play.Until(33), l => l.Contains("loaded scene BuildABot"));
		Assert.True(Play.Find("P1Manager").GetComponent<P1Creation>().PlayerIsReady);
		// Two ready while a third still builds: still nothing, and no banner.
		Assert.DoesNotContain(Play.Until(63), l => l.Contains("loaded scene BuildABot"));
		Assert.False(Play.Find("Banner").activeSelf);
		// The third ready: the banner shows and Start loads the arena.
		Play.Until(76);
		Assert.True(Play.Find("Banner").activeSelf);
		Assert.Contains($"frame {Play.At(77)}: loaded scene BuildABot (index 6)", Play.Until(77));
	}
}
