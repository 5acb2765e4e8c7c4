// VictoryScene: after a match the podiums rank the players, the losers respawn, and the menu leads back to MainMenu.
using System.Linq;
using UnityEngine;
using Xunit;

public class VictoryTests
{
	/// <summary>The players ranked by how far their podiums rose (2.5 a rise: the winner rises five times, the fourth
	/// twice), best first, as "Player2:1 Player1:2".</summary>
	static string Ranks()
	{
		return string.Join(" ", Enumerable.Range(1, 4).Where(i => Play.Find("Player" + i) != null)
			.Select(i => (name: "Player" + i, place: 6 - Mathf.RoundToInt(Play.Find("P" + i + "Podium").transform.position.y / 2.5f)))
			.OrderBy(r => r.place).Select(r => r.name + ":" + r.place));
	}

	/// <summary>Play chosen in MainMenu at the frame and the way to a match (Play.Join), F cutting every round and break
	/// short: the arena loads 288 frames later, the podiums 301 frames after that.</summary>
	static string Match(int play)
	{
		return Play.ToSetUp(Play.Join(string.Concat(Enumerable.Range(1, 41).Select(i => $"{10 * i} F\n"))), play);
	}

	[Fact]
	public void MatchEndsOnThePodiumsAndMainMenuStartsTheNext()
	{
		var input = InputScript.Parse(Match(2) + "950 A1\n" + Match(960));
		Game.Start("MainMenu");
		Game.Run(945, input);
		// Every round was a 0-kill tie, so everyone won all three: Player1 first by order, Player2 second, respawned.
		Assert.Equal("VictoryScene", Application.loadedLevelName);
		Assert.Equal("Player1:1 Player2:2", Ranks());
		Assert.Equal(-6f, Play.Find("Player2").transform.position.z);
		Assert.Equal("MainMenuSelected", Play.Find("MainMenu").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(Play.Find("EndOfGameObject"));
		Assert.Null(Play.Find("AutoPlayGameObject"));
		Assert.DoesNotContain(Game.Lines.SkipWhile(l => !l.Contains("VictoryScene")), l => l.Contains("exception") || l.Contains("error"));
		Game.Run(7, input);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Null(Play.Find("Player1"));
		Assert.NotNull(Play.Find("AutoPlayGameObject"));
		Game.Run(600, input);
		Assert.Equal(2, Game.Lines.Count(l => l.Contains("loaded scene VictoryScene")));
	}

	/// <summary>The podiums after a match whose players ended with these rounds won, kills and deaths: the robots were
	/// made and started in CharacterSetup (reached as the program reaches it), the arena's EndOfGameObject carries the totals.</summary>
	static string Podiums(params (int rounds, int kills, int deaths)[] players)
	{
		Play.StartSetUp("");
		Play.Until(0);
		for (int i = 1; i <= players.Length; i++)
		{
			var bot = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Robots/Basic"));
			bot.name = "Player" + i;
			bot.GetComponent<PlayerNumber>().PlayerNum = i;
			Object.DontDestroyOnLoad(bot);
		}
		Game.Run(1);
		var end = new GameObject("EndOfGameObject").AddComponent<PersistentScript>();
		for (int i = 1; i <= players.Length; i++)
		{
			Build.Set(end, "player" + i + "RoundsWon", players[i - 1].rounds);
			Build.Set(end, "player" + i + "TotalKills", players[i - 1].kills);
			Build.Set(end, "player" + i + "TotalDeaths", players[i - 1].deaths);
		}
		EngineHost.LoadScene("VictoryScene");
		Game.Run(290);
		Assert.DoesNotContain(Game.Lines, l => l.Contains("exception") || l.Contains("error"));
		return Ranks();
	}

	[Fact]
	public void PodiumsRankByRoundsWonThenKillsThenFewerDeaths()
	{
		Assert.Equal("Player1:1 Player4:2 Player3:3 Player2:4", Podiums((3, 0, 0), (1, 2, 4), (1, 5, 9), (1, 5, 1)));
		// Two players tied on rounds: more kills wins, and the runner-up is second, not fourth.
		Assert.Equal("Player2:1 Player1:2", Podiums((3, 1, 0), (3, 4, 2)));
	}
}
