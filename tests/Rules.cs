/*
 * Checks the rules the jobs rely on: how spook values clamp and count combos, combo and harem
 * trophies, love decay and full-love pay, knights turned human, skin range, and scores filed under
 * a signed-in name. Every test starts from a level with world generation off and places only what
 * it needs.
 */
using System.Linq;
using GameJolt.API.Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class Rules : Play {
	[Fact]
	public void SpookableClampsAtZeroAndTheHumanTurnsToASkin() {
		Level();
		var human = Place(Game._Human, 3f);
		Type("wait 0.1");
		var spookable = human.GetComponent<Spookable>();
		// A positive spook value neither counts nor clamps; -6 clamps to 0 and adds one to the
		// combo, and half a second later the human is a skin or skeleton.
		spookable.Spook = 4f;
		Assert.Equal(0, Game.spookCombo);
		spookable.Spook = -6f;
		Assert.Equal(0f, spookable.Spook);
		Assert.Equal(1, Game.spookCombo);
		Type("wait 0.5");
		Assert.False(Shown(human));
		Assert.Single(Visible("SkinPile").Concat(Visible("Skeleton")));

		var player = Game.Player.GetComponent<Spookable>();
		player.Spook = -5f;
		Assert.Equal(0f, player.Spook);
	}

	[Fact]
	public void SpookCombosAwardOnceWithinTheWindow() {
		Level();
		// Five humans within 0.5 reach the 3 and 5 combo trophies but not 7.
		foreach (var x in new[] { 0.3f, 0.4f, 0.5f, -0.3f, -0.4f })
			Place(Game._Human, x);
		Type("spook", "wait 0.5");
		Assert.True(Game.spook3.Achieved() && Game.spook5.Achieved());
		Assert.False(Game.spook7.Achieved());

		// After 3 s the combo is back at zero; a new combo of 3 shows no popup since that trophy
		// is already won.
		Type("wait 3");
		Assert.Equal(0, Game.spookCombo);
		foreach (var x in new[] { 0.3f, 0.4f, -0.3f })
			Place(Game._Human, x);
		var shown = Type("spook", "wait 0.5");
		Assert.Equal(3, Game.spookCombo);
		Assert.DoesNotContain("Popup", shown);
	}

	[Fact]
	public void HaremGrowsWithFollowersAndShrinksWhenTheyStop() {
		Level();
		// Five spooked Xtans make a harem of five and win all four harem trophies.
		var xtans = new[] { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f }.Select(x => Place(Game._Xtan, x)).ToArray();
		Type("spook", "wait 0.5");
		Assert.Equal(5, Game.HaremSize);
		Assert.True(new[] { Game.Twosome, Game.Threesome, Game.Foursome, Game.Harem }.All(a => a.Achieved()));

		// Damaging one drops the harem to four and leaves a skeleton where she stood.
		xtans[0].GetComponent<Spookable>().Damage();
		Type("wait 0.5");
		Assert.Equal(4, Game.HaremSize);
		Assert.False(Shown(xtans[0]));
		Assert.Single(Visible("Skeleton"));

		// Taking a skin empties the harem and sends the rest back to their Start state.
		Place(Game.Skins[Constants.NONE], 0.2f);
		Type("skin", "wait 0.5");
		Assert.Equal(0, Game.HaremSize);
		Assert.All(xtans.Skip(1), x => Assert.Equal(XTan.XTanState.Start, x.GetComponent<XTan>().state));
	}

	[Fact]
	public void LoveFallsAStepEachDeclineAndFullLoveAwardsOnce() {
		Level();
		// Love 2 holds through 9.9 s and falls to 1 by 10.1 s, shown as one star.
		Game.PlayerLove = 2;
		Type("wait 9.9");
		Assert.Equal(2, Game.PlayerLove);
		Assert.Contains("HUD: SPOOK 0 | MULT  * | Be spooky", Type("wait 0.2"));

		// Setting 9 clamps to 5, and reaching full love pays 25.
		Game.PlayerLove = 9;
		Assert.Equal(5, Game.PlayerLove);
		Game.PlayerLove = 5;
		Assert.Equal(25, Game.Spooked);
	}

	[Fact]
	public void OverSpookedKnightBecomesHuman() {
		Level();
		// Two spooks turn the knight at 0.9 into a human within 0.3 of its spot, while the player
		// stays Player.
		var knight = Place(Game._Knight, 0.9f);
		Type("spook", "spook", "wait 0.5");
		Assert.False(Shown(knight));
		Assert.Contains(Visible("Human"), h => Mathf.Abs(h.transform.position.x - knight.transform.position.x) < 0.3f);
		Assert.Equal("Player", Game.Player.name);
	}

	[Fact]
	public void SkinFarFromAPileDoesNothing() {
		Level();
		// A pile 2 away gives no hint, and skin leaves both the player and the pile as they were.
		var pile = Place(Game.Skins[Constants.NONE], 2f);
		var shown = Type("wait 0.1", "skin", "wait 0.5");
		Assert.DoesNotContain("SkinKey", shown);
		Assert.Equal("Player", Game.Player.name);
		Assert.True(pile);
	}

	[Fact]
	public void SignedInScoresGoUnderTheUsersName() {
		// Signed in as ann, the game-over score of 7 is stored under her name.
		System.Environment.SetEnvironmentVariable("GAMEJOLT_USER", "ann");
		Type("gamejolt");
		Level();
		Game.Spooked = 7;
		Place(Game._Knight, 0.2f);
		Type("wait 1");
		var score = Tables.Scores[1].Single();
		Assert.Equal("ann", score.PlayerName);
		Assert.Equal(7, score.Value);
	}
}
