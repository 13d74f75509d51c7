/*
 * Register hands Menu and Level to the engine under indexes 0 and 1 and names each trophy by its
 * GameJolt id. Menu makes the menu scripts and one Human. Level fills a Constants object with UI
 * texts, awards and prefabs. Prefab makes each prefab inactive, so frames skip it until it is
 * copied. Body, Person, Hunter and Effect stack components on prefabs and queue the timed messages
 * their animators send. The level ends with an active copy of the skeleton player form at the
 * origin.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameJolt.API.Core;

/// <summary>
/// Builds in code what scene 0 (the menu) and scene 1 (the level) hold: their objects, the scripts'
/// settings and the prefabs, which are inactive objects. Clip events are given as the animator
/// stand-in takes them.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The game's achievements, each with its trophy on GameJolt.
	/// </summary>
	static readonly Achievement[] achievements = {
		new Achievement { name = "Twosome", score = 10, gamejoltID = 1001 },
		new Achievement { name = "Threesome", score = 20, gamejoltID = 1002 },
		new Achievement { name = "Foursome", score = 30, gamejoltID = 1003 },
		new Achievement { name = "Harem", score = 50, gamejoltID = 1004 },
		new Achievement { name = "Spooky 3", score = 5, gamejoltID = 1005 },
		new Achievement { name = "Spooky 5", score = 10, gamejoltID = 1006 },
		new Achievement { name = "Spooky 7", score = 20, gamejoltID = 1007 },
		new Achievement { name = "Spooky 9", score = 30, gamejoltID = 1008 },
		new Achievement { name = "Loved", score = 25, gamejoltID = 1009 },
		new Achievement { name = "Hidden Skellington", score = 5, gamejoltID = 1010 },
	};

	public static void Register() {
		Engine.RegisterScene(0, Menu);
		Engine.RegisterScene(1, Level);
		// The GameJolt tables take trophy titles from this map, so Register must run before any
		// trophy is looked up.
		foreach (var a in achievements)
			Tables.Trophies[a.gamejoltID] = a.name;
	}

	static Achievement Award(string name) {
		// First throws when no achievement has the name, so every name passed here must match the
		// table exactly.
		return achievements.First(a => a.name == name);
	}

	static void Menu() {
		var menu = new GameObject("Menu");
		menu.AddComponent<MainMenuScript>();
		menu.AddComponent<GamejoltButton>();
		var human = Body("Human", "Untagged");
		var h = human.AddComponent<Human>();
		h.myActor = human.GetComponent<Actor>();
		h.myAnimation = human.GetComponent<Animator>();
		// Body returns an inactive object. Activating it lets the engine start and update its
		// scripts.
		human.SetActive(true);
	}

	static void Level() {
		var popup = UI("Popup");
		popup.gameObject.AddComponent<Animator>();
		// The popup Text gets an animator and a GUIAnimator that refers back to it.
		popup.gameObject.AddComponent<GUIAnimator>().text = popup;

		var c = new GameObject("Constants").AddComponent<Constants>();
		c._GUIText = UI("HUD");
		c._GAMEOVERTEXT = UI("GameOver");
		c.highscores = UI("Highscores");
		// Scores for this level go to table 1.
		c.highscoreManager = new HighscoreManager { tableID = 1 };
		c.Twosome = Award("Twosome");
		c.Threesome = Award("Threesome");
		c.Foursome = Award("Foursome");
		c.Harem = Award("Harem");
		c.spook3 = Award("Spooky 3");
		c.spook5 = Award("Spooky 5");
		c.spook7 = Award("Spooky 7");
		c.spook9 = Award("Spooky 9");
		c.loved = Award("Loved");
		c.SpookComboDelay = 3f;
		c._MAXLOVE = 5;
		c._LOVEDECLINE = 10f;

		var intro = UI("Intro").gameObject.AddComponent<NameGenerator>();
		intro.anonName1 = new[] { "Sir", "Lady", "Old" };
		intro.anonName2 = new[] { "Bone", "Skull", "Rattle" };
		intro.anonName3 = new[] { "y", "bert", "wick" };

		// Ranges: 0 for both spook effects, 0.3 for the heart, then 0.4 and 0.6 for the two
		// effects flagged as damage.
		c._LargeSpook = Effect("LargeSpook", 0f);
		c._SmallSpook = Effect("SmallSpook", 0f);
		c._Heart = Effect("Heart", 0.3f);
		c._Heart.GetComponent<SpecialEfect>()._Love = true;
		c._InLove = Effect("InLove", 0f);
		c._Attack = Effect("Attack", 0.4f);
		c._Attack.GetComponent<SpecialEfect>()._Damage = true;
		c._HolyDamage = Effect("HolyDamage", 0.6f);
		c._HolyDamage.GetComponent<SpecialEfect>()._Damage = true;

		// Constants gets the spawner, which holds the pile in _base, while Skins below lists the
		// pile itself.
		var pile = Prefab("SkinPile", "SKIN");
		pile.AddComponent<SpriteRenderer>();
		var spawner = Prefab("SkinPileSpawner", "Untagged");
		spawner.AddComponent<SpawnWhenStarts>()._base = pile;
		c._SkinPile = spawner;
		// Each tree prefab gets StickToGrid. RandomTree holds all three in _bases.
		var trees = new[] { "Oak", "Pine", "Dead tree" }.Select(name => {
			var tree = Prefab(name, "Untagged");
			tree.AddComponent<SpriteRenderer>();
			tree.AddComponent<StickToGrid>();
			return tree;
		}).ToArray();
		c._RandomTree = Prefab("RandomTree", "Untagged");
		var random = c._RandomTree.AddComponent<SpawnRandomWhenStart>();
		random._bases = trees;
		random._randomZ = 0.5f;

		// The skeleton gets spook capacity 0, humans 10, Xtan 30 and hunters 15. Person derives
		// the regeneration from this.
		var skeleton = Person("Skeleton", "Skeleton", 0f, "SmallSpook");
		Walk(skeleton.AddComponent<SkeletonAI>(), skeleton);
		c._Human = Person("Human", "Human", 10f, "SmallSpook");
		Walk(c._Human.AddComponent<HumanAI>(), c._Human);
		c._Knight = Hunter("Knight", "AttackEffect", 0.3f, 0.6f);
		c._Priest = Hunter("Priest", "HolyAttackEffect", 0.5f, 0.4f);
		c._Xtan = Person("Xtan", "Xtan", 30f, "SmallSpook");
		var xtan = c._Xtan.AddComponent<XTan>();
		Walk(xtan, c._Xtan);
		xtan.maxSpeed = 0.9f;
		// Events count from the moment their trigger is set. Jump sends AnimationDone after 0.3 s.
		// Kiss sends Kiss after 0.2 s and AnimationDone after 0.5 s.
		var animator = c._Xtan.GetComponent<Animator>();
		animator.AddEvent("Jump", 0.3f, "AnimationDone");
		animator.AddEvent("Kiss", 0.2f, "Kiss");
		animator.AddEvent("Kiss", 0.5f, "AnimationDone");
		c.Skins = new[] { pile, skeleton, c._Human, c._Knight };

		// One object carries camera tracking, world generation and the animator that both player
		// forms share.
		var camera = new GameObject("Camera");
		camera.AddComponent<TrackPlayer>()._speed = 2f;
		var world = camera.AddComponent<GenerateSpookyWorld>();
		world._generateRadius = 10f;
		world._treeSpawnZ = 1f;
		world._treeSpawns = 3;
		world._corpseChanse = 0.7f;
		world._xtanChanse = 0.5f;
		world._humanSpawn = 3f;
		world._enemySpawn = 1f;
		world._priestChanse = 0.3f;

		// Each image covers 100 by 100 pixels around its position, so at y 60 the Left button
		// spans x 10 to 110 and Right spans 130 to 230, and no two buttons overlap. On mobile,
		// Hold touches these centres.
		var buttons = new[] { Button("Left", 60f), Button("Right", 180f), Button("Skin", 780f), Button("Spook", 900f) };
		new GameObject("Touchpad").AddComponent<MobileTouchpad>().buttons = buttons;
		var spookKey = UI("SpookKey");
		var skinKey = UI("SkinKey");
		spookKey.text = "Z: spook";
		skinKey.text = "X: change skin";
		// The key hints set showOnPC, while the touch buttons leave their HideOnPC at its default.
		spookKey.gameObject.AddComponent<HideOnPC>().showOnPC = true;
		skinKey.gameObject.AddComponent<HideOnPC>().showOnPC = true;

		var cameraAnimator = camera.AddComponent<Animator>();
		// The skeleton form is tagged Skeleton and the human form Player. Both are inactive
		// prefabs.
		var forms = new[] { Person("Player", "Skeleton", 0f, "LargeSpook"), Person("PlayerHuman", "Player", 0f, "LargeSpook") };
		for (int i = 0; i < forms.Length; i++) {
			var p = forms[i].AddComponent<PlayerController>();
			p._currentType = i == 0 ? Constants.SKELETON : Constants.HUMAN;
			p.myActor = forms[i].GetComponent<Actor>();
			p.myAnimation = forms[i].GetComponent<Animator>();
			p._DistanceToSkin = 0.5f;
			// Both forms refer to both prefabs, one camera animator and the same four buttons. The
			// type is chosen by index: 0 is SKELETON and 1 is HUMAN.
			p._PlayerSkeleton = forms[0];
			p._PlayerHuman = forms[1];
			p._CameraAnimator = cameraAnimator;
			p.left = buttons[0];
			p.right = buttons[1];
			p.skin = buttons[2];
			p.spook = buttons[3];
			p.ChangeSkinImage = buttons[2].GetComponent<Image>();
			p.SpookImage = buttons[3].GetComponent<Image>();
			p.spookZ = spookKey;
			p.skinX = skinKey;
			p.hiddenSkellington = Award("Hidden Skellington");
		}
		// Only the skeleton form gets a Spooker. Its spook trigger sends Spook after 0.2 s.
		forms[0].AddComponent<Spooker>()._spookSpawnAdjustment = new Vector3(0f, 0.5f, 0f);
		// Instantiate keeps the prefab's inactive state, so the copy is activated by hand. In the
		// copy, _PlayerSkeleton, myActor and myAnimation now point at the copy and its components,
		// while _PlayerHuman still points at the human prefab.
		forms[0].GetComponent<Animator>().AddEvent("spook", 0.2f, "Spook");
		((GameObject)Object.Instantiate(forms[0], new Vector3(), Quaternion.identity)).SetActive(true);
	}

	/// <summary>
	/// An inactive object stays in Engine.Objects but is skipped by frames, FindObjectOfType and
	/// FindGameObjectsWithTag.
	/// </summary>
	static GameObject Prefab(string name, string tag) {
		var go = new GameObject(name) { tag = tag };
		go.SetActive(false);
		return go;
	}

	static Text UI(string name) {
		return new GameObject(name).AddComponent<Text>();
	}

	/// <summary>
	/// An inactive object with a sprite, an animator and an actor that moves it.
	/// </summary>
	static GameObject Body(string name, string tag) {
		var go = Prefab(name, tag);
		go.AddComponent<SpriteRenderer>();
		// The Actor holds the same Animator the object carries.
		go.AddComponent<Actor>().myAnimation = go.AddComponent<Animator>();
		return go;
	}

	/// <summary>
	/// A body that can be spooked and change skin, spawning the given effect as it changes.
	/// </summary>
	static GameObject Person(string name, string tag, float maxSpook, string changeEffect) {
		var go = Body(name, tag);
		go.AddComponent<EffectSpawner>();
		go.AddComponent<ChangeSkin>();
		var s = go.AddComponent<Spookable>();
		s._animator = go.GetComponent<Animator>();
		s._MaxSpook = maxSpook;
		// A body with no spook capacity gets no regeneration: a capacity of 0 gives 0 and a
		// capacity of 10 gives 1.
		s._SpookRegen = maxSpook > 0f ? 1f : 0f;
		// The ChangeSkin trigger sends the effect name, SmallSpook or LargeSpook, as a message
		// after 0.1 s, then AnimationChangeSkin after 0.3 s.
		go.GetComponent<Animator>().AddEvent("ChangeSkin", 0.1f, changeEffect);
		go.GetComponent<Animator>().AddEvent("ChangeSkin", 0.3f, "AnimationChangeSkin");
		return go;
	}

	/// <summary>
	/// Sets the same wandering settings by member name on any AI script. A script that lacks one of
	/// these members fails at run time.
	/// </summary>
	static void Walk(dynamic ai, GameObject go) {
		ai.myActor = go.GetComponent<Actor>();
		ai.minSpeed = 0.2f;
		ai.maxSpeed = 0.5f;
		ai.restChance = 0.3f;
		ai.minTime = 1f;
		ai.maxTime = 3f;
		ai.stayChance = 0.5f;
	}

	/// <summary>
	/// A knight or priest: hunts skeletons within 2 units and attacks with the given effect.
	/// </summary>
	static GameObject Hunter(string name, string attackEffect, float attackRange, float speed) {
		// The tag matches the name. attackRange becomes the stalk range: 0.3 for the knight and
		// 0.5 for the priest.
		var go = Person(name, name, 15f, "SmallSpook");
		var k = go.AddComponent<KnightScript>();
		k._LookingAfter = "Skeleton";
		k._LookingAfterStalkRange = attackRange;
		k._Speed = speed;
		k._LookRange = 2f;
		// The attack trigger sends the effect name as a message after 0.3 s and AnimationDone
		// after 0.6 s.
		go.GetComponent<Animator>().AddEvent("attack", 0.3f, attackEffect);
		go.GetComponent<Animator>().AddEvent("attack", 0.6f, "AnimationDone");
		return go;
	}

	static GameObject Effect(string name, float range) {
		var go = Prefab(name, "Untagged");
		go.AddComponent<SpriteRenderer>();
		// The entry state "" is entered when the animator starts, so every effect copy is sent
		// Remove with 0.5 after 0.1 s.
		go.AddComponent<Animator>().AddEvent("", 0.1f, "Remove", 0.5f);
		go.AddComponent<SpecialEfect>()._Range = range;
		return go;
	}

	static MobileButton Button(string name, float x) {
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 60f, 0f);
		go.AddComponent<HideOnPC>();
		var b = go.AddComponent<MobileButton>();
		b.normal = new Sprite();
		b.pressedImage = new Sprite();
		// The image starts on the normal sprite. An enabled Image is what lets pointer raycasts
		// find the button.
		go.AddComponent<Image>().sprite = b.normal;
		return b;
	}
}
