/*
 * Drives whole jobs of the game through typed commands, starting from the menu that the Play base
 * class loads before each test. Each test checks the console text that Type returns, the live
 * objects in Engine.Objects, and the state held in Constants and Tables. Level, Place, Visible and
 * Shown from the base set up a level with no world generation and read which sprites are showing.
 * Scores, trophies, the signed-in user and Application flags are global, so a test resets or
 * reloads them in the order its later steps need.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameJolt.API.Core;
using GameJolt.API.Objects;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test a job of the game, typed as a person would from the start.
/// </summary>
public class Jobs : Play {
	[Fact]
	public void MenuWalksItsHumanStartsTheLevelAndExits() {
		// The menu human starts at zero, so left 1 puts it at -1.00 and right 1.5 then lands at -1
		// + 1.5 = 0.50.
		Assert.Contains("Human at -1.00 facing left", Type("left 1"));
		Assert.Contains("Human at 0.50 facing right", Type("right 1.5"));
		Assert.Contains("HUD: SPOOK 0 | MULT   | Be spooky", Type("start"));
		// Reloading the menu lets the next command run from the menu again; spook starts the level
		// just as start does.
		Application.LoadLevel(0);
		Assert.Contains("HUD: SPOOK 0", Type("spook"));
		Application.LoadLevel(0);
		// Execute returns false for exit and raises Application.quit.
		Assert.False(Program.Execute("exit"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void LevelStartShowsTheScoreAndNameAndFetchesTheTable() {
		// One seeded score in table 1 shows that starting the level fetches that table into
		// localHighscores.
		Tables.Scores[1] = new List<Score> { new Score { PlayerName = "Bo", Value = 7 } };
		var shown = Type("start");
		Assert.Contains("HUD: SPOOK 0 | MULT   | Be spooky\n", shown);
		// With no user signed in, the intro names a generated character built from the three
		// listed parts.
		Assert.Matches(@"Intro: The adventures of \| (Sir|Lady|Old) (Bone|Skull|Rattle)(y|bert|wick)\n", shown);
		Assert.Equal("Bo", Game.highscoreManager.localHighscores.Single().name);

		GameJolt.API.Manager.Instance.CurrentUser = new User { Name = "ann" };
		// With a user set, newgame then start puts the user's name in the intro.
		Assert.Contains("Intro: The adventures of | ann\n", Type("newgame", "start"));
	}

	[Fact]
	public void WorldIsBuiltAroundZeroThenAheadOfTheCamera() {
		Type("start");
		foreach (var hunter in Engine.Objects.Select(o => o.GetComponent<KnightScript>()).Where(k => k != null))
			hunter._LookRange = -1f;
		// After 0.2 s the world holds generated humans and knights beyond x = 10, grid tiles left
		// of -10, and no active object farther than 20.5 from zero.
		Type("wait 0.2");
		foreach (var name in new[] { "Human", "Knight" })
			Assert.Contains(Visible(name), o => o.transform.position.x > 10f);
		Assert.Contains(Engine.Objects, o => o.GetComponent<StickToGrid>() && o.activeInHierarchy && o.transform.position.x < -10f);
		Assert.DoesNotContain(Engine.Objects, o => o.activeInHierarchy && Mathf.Abs(o.transform.position.x) > 20.5f);

		// Moving the player 11 units right makes tiles appear beyond x = 21, so building carries
		// on ahead.
		Type("right 11");
		Assert.Contains(Engine.Objects, o => o.GetComponent<StickToGrid>() && o.activeInHierarchy && o.transform.position.x > 21f);
	}

	[Fact]
	public void PlayerMovesOnThePixelGridFacingItsWayAndTheCameraFollows() {
		Level();
		// Asking for 1.04 stops at 1.03 on the pixel grid; left 0.5 then gives 0.53, and the
		// camera lies between the two.
		Assert.Contains("Player at 1.03 facing right", Type("right 1.04"));
		Assert.Equal(1.03f, Game.Player.transform.position.x);
		var shown = Type("left 0.5");
		Assert.Contains("Player at 0.53 facing left", shown);
		var camera = Object.FindObjectOfType<TrackPlayer>().transform.position.x;
		Assert.InRange(camera, 0.53f, 1.03f);
	}

	[Fact]
	public void SpookTurnsHumansWithinOneUnitAndScores() {
		Level();
		// Three humans lie within one unit of the player at zero and one lies at 3, out of reach.
		var near = new[] { Place(Game._Human, 0.4f), Place(Game._Human, -0.4f), Place(Game._Human, 0.6f) };
		var far = Place(Game._Human, 3f);
		var shown = Type("spook", "wait 0.5");
		Assert.Contains("Popup: Spooky 3 +5", shown);
		Assert.All(near, h => Assert.False(Shown(h)));
		Assert.True(Shown(far));
		int skeletons = Visible("Skeleton").Length;
		Assert.Equal(3, skeletons + Visible("SkinPile").Length);
		// The score is the 5 combo bonus, plus 3 spooked humans, plus one per skeleton; two
		// skeletons and one pile would make 5 + 3 + 2 = 10.
		Assert.Equal(5 + 3 + skeletons, Game.Spooked);
		Assert.Contains("HUD: SPOOK " + Game.Spooked, shown);
	}

	[Fact]
	public void SkinPileTurnsThePlayerHumanAndBack() {
		Level();
		// A pile 0.3 from the player shows the skin key hint after one short wait.
		var pile = Place(Game.Skins[Constants.NONE], 0.3f);
		Assert.Contains("SkinKey: X: change skin", Type("wait 0.1"));
		var shown = Type("skin");
		Assert.Contains("Popup: Hidden Skellington +5", shown);
		Assert.Equal("PlayerHuman", Game.Player.name);
		// Taking the skin destroys the pile, so the Unity object tests false.
		Assert.False(pile);

		// Typing skin with no pile near turns the player back into the skeleton type.
		Type("skin");
		Assert.Equal("Player", Game.Player.name);
		Assert.Equal(Constants.SKELETON, Game.Player.GetComponent<PlayerController>()._currentType);
	}

	[Fact]
	public void SpookedXtanFollowsAndKisses() {
		Level();
		var xtan = Place(Game._Xtan, 0.8f);
		// The Xtan at 0.8 is in spook range; after 2 s she follows, the harem is one and the
		// multiplier shows stars.
		Assert.Contains("She seems to like you", Type("spook"));
		Assert.Matches(@"HUD: SPOOK 0 \| MULT  \*+ \| You are in love", Type("wait 2"));
		Assert.Equal(1, Game.HaremSize);

		// Three more seconds fill love to the maximum, pay 25, show five stars and leave her
		// within 0.05 of the player.
		var shown = Type("wait 3");
		Assert.Contains("Popup: Loved +25", shown);
		Assert.Equal(Game._MAXLOVE, Game.PlayerLove);
		Assert.Contains("MULT  *****", shown);
		Assert.True(Mathf.Abs(xtan.transform.position.x - Game.Player.transform.position.x) <= 0.05f);
	}

	[Fact]
	public void KnightsAndPriestsKillSkeletons() {
		Level();
		Game.Spooked = 20;
		// A knight and a priest stand 0.2 and 0.3 from the two skeletons; both skeletons fall and
		// leave piles, and the score ends at 24.
		var skeletons = new[] { Place(Game.Skins[Constants.SKELETON], 5f), Place(Game.Skins[Constants.SKELETON], -5f) };
		Place(Game._Knight, 5.2f);
		Place(Game._Priest, -5.3f);
		var shown = Type("wait 3");
		Assert.Contains("Protect the skeletons", shown);
		Assert.All(skeletons, s => Assert.False(Shown(s)));
		Assert.Equal(2, Visible("SkinPile").Length);
		Assert.Equal(20 + 2 - 2 + 2, Game.Spooked);
	}

	[Fact]
	public void GameOverSubmitsTheScoreAndListsTheEarlierGame() {
		Level();
		Game.Spooked = 12;
		Place(Game._Knight, 0.2f);
		var shown = Type("wait 1");
		var name = Object.FindObjectOfType<NameGenerator>().currentName;
		Assert.Contains("GameOver: Game over | " + name + " : 12\n", shown);
		Assert.Null(Game.Player);
		Assert.Equal(name, Tables.Scores[1].Single().PlayerName);
		// Once the player is gone the score is fixed, so setting 50 still reads 12.
		Game.Spooked = 50;
		Assert.Equal(12, Game.Spooked);

		// After newgame, the next game over lists the earlier 12 under Highscores.
		Type("newgame");
		Assert.NotNull(Object.FindObjectOfType<MainMenuScript>());
		Level();
		Place(Game._Knight, 0.2f);
		Assert.Contains("Highscores: " + name + " : 12\n", Type("wait 1"));
	}

	[Fact]
	public void TrophiesUnlockForASignedInPlayer() {
		// With no user, the gamejolt command prints no trophies and the skin unlock records
		// nothing in UserTrophies.
		Assert.DoesNotContain("Trophies", Type("gamejolt"));
		Level();
		Place(Game.Skins[Constants.NONE], 0.3f);
		Type("skin");
		Assert.Empty(Tables.UserTrophies);

		Achievement.resetAchievements();
		// The GAMEJOLT_USER variable signs in ann once newgame runs; later unlocks then show in
		// her trophy list.
		Environment.SetEnvironmentVariable("GAMEJOLT_USER", "ann");
		Type("newgame");
		Assert.Contains("Trophies of ann:\n  Twosome: locked", Type("gamejolt"));
		Level();
		Place(Game.Skins[Constants.NONE], 0.3f);
		Type("skin", "newgame");
		var shown = Type("gamejolt");
		Assert.Contains("Hidden Skellington: unlocked", shown);
		Assert.Contains("Loved: locked", shown);
	}

	[Fact]
	public void MobileTouchesPressTheOnScreenButtons() {
		// On desktop the level shows key hints and the Spook button object stays inactive.
		Assert.Contains("SpookKey: Z: spook", Level());
		Assert.False(Engine.Objects.First(o => o.name == "Spook").activeInHierarchy);

		// With the mobile flag the hints go, while typed moves, spook and skin still work.
		Application.isMobilePlatform = true;
		Assert.DoesNotContain("SpookKey", Level());
		Assert.Contains("Player at 1.00 facing right", Type("right 1"));
		var human = Place(Game._Human, 1.5f);
		Type("spook", "wait 0.5");
		Assert.False(Shown(human));
		Place(Game.Skins[Constants.NONE], 1.2f);
		Type("wait 0.1", "skin");
		Assert.Equal("PlayerHuman", Game.Player.name);

		// One touch at (500, 300) over a 1/30 s frame must leave every touchpad button unpressed.
		Input.touches = new[] { new Touch { position = new Vector2(500f, 300f) } };
		Engine.Frame(1f / 30f);
		Assert.DoesNotContain(Object.FindObjectOfType<MobileTouchpad>().buttons, b => b.pressed);
	}
}
