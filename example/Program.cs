// The host's part: builds the six scenes from the game's scripts (blank placeholder art), loads
// MainMenu and runs frames from the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Printed for every line that fits no command below, including an empty line, a known verb
	/// with the wrong word count, or a number that fails to parse.
	/// </summary>
	const string Help = "commands: click X Y | key | button NAME | axis NAME VALUE | wait N | show";

	public static void Main(string[] args)
	{
		// The first argument, if given, is the seed, and int.Parse throws on a non-numeric one;
		// without it the tick count makes each run differ. Input is read to its end, one command
		// per line.
		Start(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	// A new run from scene, with Random seeded.
	public static void Start(int seed, string scene = "MainMenu")
	{
		// Seeded before any scene is built, so every random choice made while building and
		// afterwards follows from the seed.
		UnityEngine.Random.seed = seed;
		// Indexer assignment replaces the entries of an earlier start, so calling Start again, as
		// the tests do, leaves one builder per scene name.
		Host.scenes["MainMenu"] = Menu;
		Host.scenes["Level"] = Level;
		Host.scenes["BlockLevel"] = BlockLevel;
		Host.scenes["CrumblingBlockLevel"] = CrumblingBlockLevel;
		Host.scenes["GameOver"] = GameOver;
		// Win's builder adds nothing, so loading it leaves only the objects kept across scenes.
		Host.scenes["Win"] = delegate {};
		// Passing true also drops kept objects and clears the held axes, so each start is a fresh
		// run.
		Host.Load(scene, true);
	}

	public static void Command(string line)
	{
		// A run of spaces counts as one separator; tabs do not split words.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : "";
		float x, y;
		int n;
		// Click, key and button set input that lasts one frame and then run that frame, since
		// Frame clears them at its end; axis runs no frame and holds its value until changed or a
		// new run.
		if (verb == "click" && w.Length == 3 && Number(w[1], out x) && Number(w[2], out y)) {
			Input.click = new Vector2(x, y);
			Host.Frame();
		}
		else if (verb == "key" && w.Length == 1) {
			Input.key = true;
			Host.Frame();
		}
		else if (verb == "button" && w.Length == 2) {
			Input.buttons.Add(w[1]);
			Host.Frame();
		}
		else if (verb == "axis" && w.Length == 3 && Number(w[2], out x)) {
			Input.axes[w[1]] = x;
		}
		else if (verb == "wait" && w.Length == 2 && int.TryParse(w[1], out n)) {
			for (int i = 0; i < n; i++) {
				Host.Frame();
			}
		}
		else if (verb == "show" && w.Length == 1) {
			// Prints without running a frame: the GUI calls of the last frame and each object
			// still in the scene with its tag and position.
			Console.WriteLine("scene: " + Application.loadedLevelName);
			foreach (string call in GUI.calls) {
				Console.WriteLine("  " + call);
			}
			foreach (GameObject g in Host.objects) {
				Console.WriteLine("  " + g.name + " [" + g.tag + "] " + g.transform.position);
			}
		}
		else {
			Console.WriteLine(Help);
		}
	}

	static bool Number(string s, out float value)
	{
		// Invariant culture makes "0.5" parse the same in every locale; Float style accepts a
		// sign, a decimal point and an exponent.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// Only the name and size are set; GUI.DrawTexture records the name, which is what the tests
	/// look for.
	/// </summary>
	static Texture2D Art(string name, int width, int height)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	static Sprite Sprite(string name)
	{
		Sprite s = new Sprite();
		s.name = name;
		return s;
	}

	// A sprite with a circle collider.
	static GameObject Body(GameObject g, float radius, bool trigger)
	{
		g.AddComponent<SpriteRenderer>();
		CircleCollider2D c = g.AddComponent<CircleCollider2D>();
		c.radius = radius;
		// Step sends trigger messages for a pair only when at least one circle is a trigger and at
		// least one of the two objects has a Rigidbody2D.
		c.isTrigger = trigger;
		return g;
	}

	static void Menu()
	{
		MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.skin = new GUISkin("MainButton");
		menu.menuMain = Art("menuMain", 1920, 1080);
		menu.menuInstruct = Art("menuInstruct", 1920, 1080);
		menu.menuCredits = Art("menuCredits", 1920, 1080);
		// Tagged so it can be found by tag; the tests show the copy built by a later menu load
		// removing itself.
		GameObject bgm = new GameObject("BGM");
		bgm.tag = "BGM";
		bgm.AddComponent<MyUnitySingleton>();
		AudioSource music = bgm.AddComponent<AudioSource>();
		music.loop = true;
		// With playOnAwake the source prints its sound line when the load's Awake pass enables it.
		music.playOnAwake = true;
	}

	static void Player(string tag)
	{
		GameObject p = Body(new GameObject(tag), 0.4f, true);
		p.tag = tag;
		p.AddComponent<Rigidbody2D>();
		p.AddComponent<Animator>();
		playerController control = p.AddComponent<playerController>();
		control.maxSpd = 3;
		// Sword and SwordCollider are separate top-level objects, not children of the player;
		// nothing here links their positions.
		control.sword = new GameObject(tag + "Sword");
		control.sword.AddComponent<Animator>();
		control.swordCollider = new GameObject(tag + "SwordCollider");
		control.swordCollider.tag = "Sword";
		CircleCollider2D blade = control.swordCollider.AddComponent<CircleCollider2D>();
		blade.radius = 0.8f;
		blade.isTrigger = true;
		// Disabled, the blade is left out of Step's overlap checks until a script enables it.
		blade.enabled = false;
		// Once the scene is complete, components are awoken in the order added, so this order is
		// the order of their Awake calls.
		p.AddComponent<Player>();
		p.AddComponent<PlayerPositionController>();
		p.AddComponent<LockPosition>();
	}

	static GameObject Gem(string name, int value)
	{
		// Host.Prefab keeps the gem out of the scene; only copies made by Instantiate take part in
		// frames.
		GameObject g = Body(Host.Prefab(name), 0.25f, true);
		g.AddComponent<Gems>().value = value;
		AudioSource sound = g.AddComponent<AudioSource>();
		sound.playOnAwake = true;
		// Disabled so copies stay silent when created; enabling it later prints the sound, because
		// Enable plays a source marked playOnAwake.
		sound.enabled = false;
		return g;
	}

	static GameObject Enemy(string name)
	{
		GameObject e = Body(Host.Prefab(name), 0.4f, true);
		e.tag = "Enemy";
		e.AddComponent<Rigidbody2D>();
		e.AddComponent<AudioSource>();
		e.AddComponent<EnemyFollows>();
		return e;
	}

	/// <summary>
	/// Doors sit at 1 (0, 4), 2 (5, 0), 3 (0, -4) and 4 (-5, 0), so 1 and 3, and 2 and 4, face each
	/// other.
	/// </summary>
	static void Door(int id, float x, float y)
	{
		GameObject d = Body(new GameObject("Door" + id), 0.5f, true);
		d.transform.position = new Vector3(x, y);
		RoomLoader loader = d.AddComponent<RoomLoader>();
		loader.doorID = id;
		loader.doorClosed = Sprite("doorClosed");
	}

	static void Level()
	{
		Player("PlayerOne");
		Player("PlayerTwo");
		InGameGUI hud = new GameObject("HUD").AddComponent<InGameGUI>();
		// Only these named styles exist; GetStyle with any other name throws from the skin's
		// dictionary.
		hud.skin = new GUISkin("hudTextBox", "hudRoomCount");
		// The camel gets a renderer but no collider, so it is in no trigger pair.
		hud.camel = Host.Prefab("Camel");
		hud.camel.AddComponent<SpriteRenderer>();
		hud.ladder = Body(Host.Prefab("Ladder"), 0.5f, true);
		hud.ladder.AddComponent<LadderScript>();
		hud.book = Art("book", 500, 400);
		hud.healthHeadRed = Art("healthHeadRed", 100, 100);
		hud.healthHeadBlue = Art("healthHeadBlue", 100, 100);
		hud.healthBar = Art("healthBar", 100, 200);
		hud.healthEmpty = Art("healthEmpty", 100, 200);
		hud.gemBig = Art("gemBig", 80, 80);
		hud.gemMed = Art("gemMed", 80, 80);
		hud.gemSmall = Art("gemSmall", 80, 80);
		GemGenerator gems = new GameObject("Gems").AddComponent<GemGenerator>();
		gems.smallGem = Gem("SmallGem", 1);
		gems.mediumGem = Gem("MediumGem", 2);
		gems.bigGem = Gem("BigGem", 3);
		EnemyGenerator enemies = new GameObject("Enemies").AddComponent<EnemyGenerator>();
		enemies.jelly = Enemy("Jelly");
		enemies.tut = Enemy("Tut");
		Door(1, 0, 4);
		Door(2, 5, 0);
		Door(3, 0, -4);
		Door(4, -5, 0);
	}

	static void BlockLevel()
	{
		// Load's building flag covers the whole builder, so the nested Level call awakes nothing
		// early.
		Level();
		// The block's circle is not a trigger, so it only pairs with a trigger circle such as a
		// player's.
		new GameObject("Blocks").AddComponent<BlockGenerator>().Block = Body(Host.Prefab("Block"), 0.5f, false);
	}

	static void CrumblingBlockLevel()
	{
		Level();
		GameObject block = Body(Host.Prefab("CrumblingBlock"), 0.5f, true);
		CrumblingBlock crumbling = block.AddComponent<CrumblingBlock>();
		crumbling.BlockState2 = Sprite("BlockState2");
		crumbling.BlockState3 = Sprite("BlockState3");
		// The floor generator gets the one prefab block; the tests count 48 copies of it with seed
		// 3.
		new GameObject("Floor").AddComponent<CrumblingBlockGen>().block = block;
	}

	static void GameOver()
	{
		new GameObject("GameOver").AddComponent<GameOverGUI>().skin = new GUISkin("BookContainer", "GemsCentered");
	}
}
