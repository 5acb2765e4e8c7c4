/*
 * Builds a table of sixteen upgrade ids spread over four rarity tiers and draws four distinct
 * offers from it for this player. Start must run first: it fills AllUpgrades so every id sits once
 * in each tier, sixteen per tier. GetUpgrades clears the shared UnlockedPowerUps list and asks the
 * Scoreboard on ScoreboardObj for the player's position. It then rolls a tier for each of four
 * slots and redraws any id already offered or held in ActivePowerUps, which SetActivePowerUp
 * appends to.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ProgressTracker : MonoBehaviour {

	/// <summary>
	/// This Script will hold all Currently unlocked Powerups.
	/// Will Hold the data that sets the chances for rare legendary powerups in 
	/// the power up select screen
	/// </summary>
	public GameObject ScoreboardObj;
	/// <summary>
	/// Roll thresholds read by SetUpgrades: a roll above MythicChance gives tier 0, above
	/// RareChance tier 1, above CommonChance tier 2, otherwise tier 3.
	/// </summary>
	private int MythicChance;
	private int RareChance;
	private int CommonChance;
	private int PlayerPos;

	/// <summary>
	/// Offers from the latest GetUpgrades call, cleared and refilled in place on each call.
	/// </summary>
	public List<UpgradesEnums.UpgradeIds> UnlockedPowerUps;
	/// <summary>
	/// Ids that are never offered again. Start does not create this list, so it must exist before
	/// SetActivePowerUp or GetUpgrades runs.
	/// </summary>
	public List<UpgradesEnums.UpgradeIds> ActivePowerUps;

	/// <summary>
	/// Start gives each of these category lists four empty tier lists; the draw in SetUpgrades
	/// reads only AllUpgrades.
	/// </summary>
	public List<List<UpgradesEnums.UpgradeIds>> AttackUpgrades;
	public List<List<UpgradesEnums.UpgradeIds>> DefenseUpgrades;
	public List<List<UpgradesEnums.UpgradeIds>> MovementUpgrades;
	public List<List<UpgradesEnums.UpgradeIds>> SupportUpgrades;
	public List<List<UpgradesEnums.UpgradeIds>> AllUpgrades;

	void Start () {
		UnlockedPowerUps = new List<UpgradesEnums.UpgradeIds>();

		AttackUpgrades = new List<List<UpgradesEnums.UpgradeIds> >();
		DefenseUpgrades = new List<List<UpgradesEnums.UpgradeIds> >();
		MovementUpgrades = new List<List<UpgradesEnums.UpgradeIds> >();
		SupportUpgrades = new List<List<UpgradesEnums.UpgradeIds>  >();
		AllUpgrades = new List<List<UpgradesEnums.UpgradeIds>  >(); //0 Common/1 Rare/2 Epic/3 Mythic


		// Creates four tiers, so indices 0..3 exist before any id is added to them.
		for (int i = 0; i < 4; i++ )
		{
			AttackUpgrades.Add(new List<UpgradesEnums.UpgradeIds>());
			DefenseUpgrades.Add(new List<UpgradesEnums.UpgradeIds>());
			MovementUpgrades.Add(new List<UpgradesEnums.UpgradeIds>());
			SupportUpgrades.Add(new List<UpgradesEnums.UpgradeIds>());
			AllUpgrades.Add(new List<UpgradesEnums.UpgradeIds>());
		}

		// Four passes follow, each placing the sixteen ids in groups of four and rotating each
		// id's tier by one step per pass, so every id lands once in every tier; for example, Hover
		// goes to tiers 3, 2, 1 and then 0.
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Hover);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Flight);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.WallJump);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.DoubleJump);

		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.GiantBullets);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Invisibility);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Colliding);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Bouncy);

		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.AreaBlast);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Piercing);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.GrowPlayer);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Explode);

		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Trail);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.BlackHole);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Fire);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Meteor);

		// 1
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Hover);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Flight);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.WallJump);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.DoubleJump);
		//2
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.GiantBullets);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Invisibility);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Colliding);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Bouncy);
		//3
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.AreaBlast);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Piercing);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.GrowPlayer);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Explode);
		//4
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Trail);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.BlackHole);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Fire);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Meteor);

		// 1
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Hover);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Flight);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.WallJump);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.DoubleJump);
		//2
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.GiantBullets);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Invisibility);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Colliding);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Bouncy);
		//3
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.AreaBlast);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Piercing);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.GrowPlayer);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Explode);
		//4
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Trail);
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.BlackHole);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Fire);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Meteor);

		// 1
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Hover);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Flight);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.WallJump);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.DoubleJump);
		//2
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.GiantBullets);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Invisibility);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Colliding);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Bouncy);
		//3
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.AreaBlast);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.Piercing);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.GrowPlayer);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Explode);
		//4
		AllUpgrades[0].Add(UpgradesEnums.UpgradeIds.Trail);
		AllUpgrades[3].Add(UpgradesEnums.UpgradeIds.BlackHole);
		AllUpgrades[2].Add(UpgradesEnums.UpgradeIds.Fire);
		AllUpgrades[1].Add(UpgradesEnums.UpgradeIds.Meteor);
	}

	public void SetActivePowerUp(UpgradesEnums.UpgradeIds PowerUp)
	{
		ActivePowerUps.Add(PowerUp);
	}

	/// <summary>
	/// Clearing first keeps the last round's offers from blocking this draw. The same list object
	/// is returned each time, so a caller holding an earlier result sees it emptied and refilled.
	/// </summary>
	public List<UpgradesEnums.UpgradeIds> GetUpgrades()
	{
		UnlockedPowerUps.Clear();

		SetUpgrades();

		return UnlockedPowerUps;
	}

	private void SetUpgrades()
	{
		// GetPlayerPos is expected to return 0..3 for this player's scoreboard position.
		PlayerPos = ScoreboardObj.GetComponent<Scoreboard>().GetPlayerPos(this.gameObject);
		
		// All four positions set the same thresholds. Any other position keeps the values from the
		// last call, or 0, 0, 0 before any call, which sends every roll to tier 0.
		if (PlayerPos == 3)
		{
			MythicChance = 2;
			RareChance = 1;
			CommonChance = 0;
		}
		if (PlayerPos == 2)
		{
			MythicChance = 2;
			RareChance = 1;
			CommonChance = 0;
		}
		if (PlayerPos == 1)
		{
			MythicChance = 2;
			RareChance = 1;
			CommonChance = 0;
		}
		if (PlayerPos == 0)
		{
			MythicChance = 2;
			RareChance = 1;
			CommonChance = 0;
		}



		// One offer per pass, four in all.
		for (int i = 0; i < 4; i++ )
		{
			// The int overload excludes the upper bound, so the roll is 1..9.
			int rarity = Random.Range(1, 10);

			// With thresholds 2, 1, 0, a roll of 3..9 gives tier 0 (7 chances in 9), 2 gives tier
			// 1 and 1 gives tier 2. Because no roll is 0 or lower, tier 3 is reached only through
			// the tier shift in the retry loop.
			if (rarity > MythicChance)
				rarity = 0;
			else if (rarity > RareChance)
				rarity = 1;
			else if (rarity > CommonChance)
				rarity = 2;
			else
				rarity = 3; // LEGENDARYYYYYYYYYYYYYYYYYYY!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!

			int index = 0;
			for (int t = 0; t < 6; t++)
			{
				// Range(1, Count + 1) minus one gives 0..Count-1, which is 0..15 for a tier of
				// sixteen. Every tier holds sixteen, so the index stays valid after the tier
				// shifts below.
				index = Random.Range(1, AllUpgrades[rarity].Count + 1);
				index--;

				// Redraws when the id is already among this call's offers or among the active
				// ones.
				if (UnlockedPowerUps.IndexOf(AllUpgrades[rarity][index]) >= 0 || ActivePowerUps.IndexOf(AllUpgrades[rarity][index]) >= 0)
				{
					// AllUpgrades.Count is 4, so after four failed draws the tier shifts up by
					// one, or from tier 3 down to 2, and the retry count restarts while the tier
					// still holds a fresh upgrade; once every entry is offered or owned the six
					// draws run out.
					if (t > AllUpgrades.Count - 1 && AllUpgrades[rarity].Exists(u => UnlockedPowerUps.IndexOf(u) < 0 && ActivePowerUps.IndexOf(u) < 0))
					{
						// The loop's t++ runs next, so the following pass starts with t at 1.
						t = 0;
						if (rarity < 3)
							rarity++;
						else if (rarity == 3)
							rarity--;					
					}
				}
				else
					break;
			}

			// Adds the last drawn id, a duplicate when every draw was one.
			UnlockedPowerUps.Add(AllUpgrades[rarity][index]);
		}

	}
}
