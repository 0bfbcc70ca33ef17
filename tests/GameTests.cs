/*
 * Drives the game through Program.Start and Program.Command just as typed input would, then checks
 * what the engine holds: the objects in Host.objects, the strings GUI records for the last frame,
 * GameManager's static counters and the text printed to the console. Start does not reset those
 * counters, so the constructor zeroes them and redirects the console before every test. StartIn
 * sets them to a later point in a run before the scene is built. Fixed seeds make the random
 * layouts repeat, so each position and count asserted below holds for the seed its test passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game and the engine stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter();

	// Each test begins with a new run's counters and its own copy of what is printed.
	public GameTests()
	{
		// Catches the sound, scene-loaded and Debug.Log lines that the tests count.
		Console.SetOut(output);
		GameManager.playerAmount = 0;
		GameManager.roomsCleared = 0;
		GameManager.pOneHP = GameManager.pTwoHP = 4;
		GameManager.pOneHit = GameManager.pTwoHit = false;
		GameManager.smallgems = GameManager.mediumgems = GameManager.biggems = 0;
		GameManager.lastDoor = 0;
		GameManager.playerOnePosition = Vector2.zero;
	}

	static void Play(params string[] commands)
	{
		foreach (string c in commands) {
			Program.Command(c);
		}
	}

	static List<GameObject> All(string name)
	{
		// Instantiate adds "(Clone)" to the name, so "Jelly(Clone)" finds the copies and never the
		// prefab, which is not in Host.objects anyway.
		return Host.objects.FindAll(g => g.name == name);
	}

	static GameObject Find(string name)
	{
		// First match or null; used for objects there is only one of.
		return Host.objects.Find(g => g.name == name);
	}

	static int Count(string text, string part)
	{
		// Split gives one more piece than there are matches: "a x a" split on "a" gives three
		// pieces, so 2.
		return text.Split(part).Length - 1;
	}

	// Starts a scene with the counters of a later point in a run.
	static void StartIn(string scene, int seed, int players, int rooms = 0)
	{
		// Set before Start so the scene's scripts see them from their first frame; Start leaves
		// GameManager alone.
		GameManager.playerAmount = players;
		GameManager.roomsCleared = rooms;
		Program.Start(seed, scene);
		// One frame runs each script's Start and the first OnGUI.
		Play("wait 1");
	}

	[Fact]
	public void MainMenuShowsPagesAndStartsOneOrTwoPlayers()
	{
		Program.Start(1);
		Play("wait 1");
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) menuMain", GUI.calls);
		// The click below falls in this button: 1117 ≤ 1200 < 1425 and 560 ≤ 590 < 626.
		Assert.Contains("Button (1117, 560, 308, 66) Instructions", GUI.calls);
		Play("click 1200 590", "wait 1");
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) menuInstruct", GUI.calls);
		// A single frame with any key is enough for that frame's drawing to show the main page
		// again.
		Play("key");
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) menuMain", GUI.calls);
		Play("click 1250 750", "wait 1");
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) menuCredits", GUI.calls);
		Play("click 10 10", "wait 1");
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) menuMain", GUI.calls);
		// No wait is needed: the load asked for in the click's frame happens at that frame's end.
		Play("click 1200 280");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(1, GameManager.playerAmount);
		// A new run, so the two-player button is tried from a fresh menu.
		Program.Start(1);
		Play("click 1200 440");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(2, GameManager.playerAmount);
	}

	[Fact]
	public void MusicOutlivesScenesUntilPlayerOneDies()
	{
		Program.Start(1);
		GameObject music = GameObject.FindGameObjectWithTag("BGM");
		Play("click 1200 280");
		// Object's == compares identity for live objects, so this is the same music object after
		// the scene change.
		Assert.True(GameObject.FindGameObjectWithTag("BGM") == music);
		// back at the menu as the game-over screen goes there: the menu's own copy removes itself
		Application.LoadLevel("MainMenu");
		Play("wait 2");
		Assert.Single(All("BGM"));
		Assert.True(GameObject.FindGameObjectWithTag("BGM") == music);
		Play("click 1200 280");
		GameManager.pOneHP = 0;
		Play("wait 2");
		Assert.Equal("GameOver", Application.loadedLevelName);
		// The destroyed object compares equal to null.
		Assert.True(music == null);
		// 80 frames of 0.02 s are 1.6 s before the key.
		Play("wait 80", "key");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play("wait 1");
		Assert.Single(All("BGM"));
		Assert.True(GameObject.FindGameObjectWithTag("BGM") != null);
	}

	[Fact]
	public void PlayersWalkOnTheirOwnAxesAtMaxSpeed()
	{
		Program.Start(13);
		Play("click 1200 440", "axis Horizontal 1", "axis Vertical 1", "axis Horizontal2 -1", "wait 50");
		Transform one = Find("PlayerOne").transform, two = Find("PlayerTwo").transform;
		// 50 frames of 0.02 s at 3 units a second, the diagonal normalised
		Assert.Equal(2.121f, one.position.x, 2);
		Assert.Equal(2.121f, one.position.y, 2);
		// Player two follows only its own axis: 50 × 0.02 × 3 = 3 units to the left.
		Assert.Equal(-3f, two.position.x, 2);
		Assert.Equal(0f, two.position.y, 2);
		Assert.True(one.GetComponent<Animator>().GetBool("East"));
		Assert.True(two.GetComponent<Animator>().GetBool("West"));
		Assert.False(two.GetComponent<Animator>().GetBool("East"));
		// A w of 1 means walking turned nothing.
		Assert.Equal(1f, one.rotation.w);
	}

	[Fact]
	public void SwordKillsTheEnemyItTouches()
	{
		// With three rooms cleared enemies appear; with seed 4 there is one jelly after 40 frames.
		StartIn("Level", 4, 1, 3);
		Play("wait 40");
		Assert.Single(All("Jelly(Clone)"));
		// the press is taken at the next physics step
		Play("button Fire1", "wait 1");
		Animator sword = Find("PlayerOneSword").GetComponent<Animator>();
		Assert.True(sword.GetBool("Hit South"));
		Assert.Empty(All("Jelly(Clone)"));
		Assert.Contains("KILL EMENY", output.ToString());
		// turning at the next step ends the last direction's hit
		Play("axis Horizontal 1", "wait 1");
		Assert.False(sword.GetBool("Hit South"));
		Assert.False(Find("PlayerOneSwordCollider").GetComponent<Collider2D>().enabled);
		// The kill cost no health.
		Assert.Equal(4, GameManager.pOneHP);
	}

	[Fact]
	public void EnemiesWalkTowardTheNearerPlayerAtTheirOwnSpeed()
	{
		StartIn("Level", 0, 2, 3);
		// Player two walks 40 × 0.02 × 3 = 2.4 units right and stops before the enemies are
		// measured.
		Play("axis Horizontal2 1", "wait 40", "axis Horizontal2 0", "wait 1");
		Vector2 one = Find("PlayerOne").transform.position, two = Find("PlayerTwo").transform.position;
		List<GameObject> enemies = Host.objects.FindAll(g => g.tag == "Enemy");
		Assert.Equal(3, enemies.Count);
		Vector2[] before = Array.ConvertAll(enemies.ToArray(), e => (Vector2)e.transform.position);
		Play("wait 10");
		for (int i = 0; i < enemies.Count; i++) {
			// The strict comparison picks player two only when strictly nearer, so a tie goes to
			// player one.
			Vector2 nearer = Vector2.Distance(before[i], one) > Vector2.Distance(before[i], two) ? two : one;
			// Units a frame: randomBehaviour 5 gives 0.01, so 0.1 over the 10 frames; MoveTowards
			// stops on the player if it is closer than that.
			float speed = 0.01f * enemies[i].GetComponent<EnemyFollows>().randomBehaviour / 5;
			Vector2 expected = Vector2.MoveTowards(before[i], nearer, speed * 10);
			Assert.Equal(expected.x, enemies[i].transform.position.x, 3);
			Assert.Equal(expected.y, enemies[i].transform.position.y, 3);
		}
	}

	[Fact]
	public void EnemyTouchTakesOneHpThenTwoSecondsWithoutDamageOrSound()
	{
		StartIn("Level", 4, 1, 3);
		Assert.Null(Find("PlayerTwo"));
		// 110 frames are 2.2 s; the count of the jelly's looping sound line rises with each hit
		// below.
		Play("wait 110");
		Assert.Equal(3, GameManager.pOneHP);
		Assert.Equal(1, Count(output.ToString(), "sound: Jelly(Clone) (loop)"));
		// the sprite flashes in the window, then shows again
		Renderer sprite = Find("PlayerOne").GetComponent<Renderer>();
		bool hidden = false;
		for (int i = 0; i < 20; i++) {
			Play("wait 1");
			hidden |= !sprite.enabled;
		}
		Assert.True(hidden);
		// away and back within 2 s of the hit
		Play("axis Horizontal -1", "wait 20", "axis Horizontal 1", "wait 10", "axis Horizontal 0");
		Assert.Equal(3, GameManager.pOneHP);
		Assert.Equal(1, Count(output.ToString(), "sound: Jelly(Clone) (loop)"));
		// 100 more frames put the run well past 2 s after the hit, so the next touch costs a point
		// and prints the sound again.
		Play("wait 100");
		Assert.True(sprite.enabled);
		Play("axis Horizontal -1", "wait 20", "axis Horizontal 1", "wait 10");
		Assert.Equal(2, GameManager.pOneHP);
		Assert.Equal(2, Count(output.ToString(), "sound: Jelly(Clone) (loop)"));
	}

	[Fact]
	public void TwoPlayerPlayerAtZeroHpIsRemoved()
	{
		Program.Start(1);
		Play("click 1200 440", "wait 1");
		GameManager.pTwoHP = 0;
		Play("wait 1");
		// PlayerTwo is gone, but the scene stays Level while player one lives.
		Assert.Null(Find("PlayerTwo"));
		Assert.NotNull(Find("PlayerOne"));
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void RoomsAreFilledAtStart()
	{
		Program.Start(2);
		Play("click 1200 280", "wait 1");
		List<GameObject> small = All("SmallGem(Clone)");
		Assert.Equal(6, small.Count);
		foreach (GameObject g in small) {
			// Each small gem lies 1 unit from the origin, to three decimals.
			Assert.Equal(1f, Vector2.Distance(g.transform.position, Vector2.zero), 3);
		}
		Assert.Single(All("Camel(Clone)"));
		StartIn("BlockLevel", 3, 1, 1);
		List<GameObject> blocks = All("Block(Clone)");
		// The count and x range hold for seed 3; each y is a whole number.
		Assert.InRange(blocks.Count, 1, 14);
		foreach (GameObject b in blocks) {
			Assert.InRange(b.transform.position.x, -3, 2);
			Assert.Equal(Math.Round(b.transform.position.y), b.transform.position.y);
		}
		Assert.Empty(All("Camel(Clone)"));
		StartIn("CrumblingBlockLevel", 3, 1, 1);
		Assert.Equal(48, All("CrumblingBlock(Clone)").Count);
	}

	[Fact]
	public void NoEnemiesBeforeTheThirdRoom()
	{
		StartIn("Level", 4, 1, 2);
		Assert.DoesNotContain(Host.objects, g => g.tag == "Enemy");
		StartIn("Level", 4, 1, 3);
		Assert.Contains(Host.objects, g => g.tag == "Enemy");
	}

	[Fact]
	public void GemsAreCountedBySizeAndHidden()
	{
		Program.Start(1);
		// 20 frames down-left cover 1.2 units, about 0.85 on each axis, enough here for one medium
		// and one big gem.
		Play("click 1200 280", "axis Horizontal -1", "axis Vertical -1", "wait 20");
		Assert.Equal(1, GameManager.mediumgems);
		Assert.Equal(1, GameManager.biggems);
		Play("axis Horizontal 1", "axis Vertical 1", "wait 20", "axis Vertical 0", "wait 17");
		Assert.Equal(1, GameManager.smallgems);
		GameObject gem = Find("SmallGem(Clone)");
		// A collected gem stays in the scene, its renderer off and its Gems script removed.
		Assert.False(gem.GetComponent<Renderer>().enabled);
		Assert.Null(gem.GetComponent<Gems>());
		Assert.Contains("sound: SmallGem(Clone)", output.ToString());
	}

	[Fact]
	public void OpenDoorLoadsARoomAndTheOppositeDoorIsClosed()
	{
		Program.Start(1);
		Play("click 1200 280", "axis Vertical 1");
		// Frames run one at a time until door 1 at (0, 4) is reached and a room counts as cleared.
		while (GameManager.roomsCleared == 0) {
			Play("wait 1");
		}
		Play("axis Vertical 0", "wait 1");
		Assert.Contains(Application.loadedLevelName, new[] { "Level", "BlockLevel", "CrumblingBlockLevel" });
		Assert.Equal(1, GameManager.lastDoor);
		// The new room puts the player at (0, -3), beside door 3 at (0, -4), opposite the door
		// used.
		Assert.Equal(0f, Find("PlayerOne").transform.position.x);
		Assert.Equal(-3f, Find("PlayerOne").transform.position.y);
		Assert.Equal("doorClosed", Find("Door3").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(Find("Door1").GetComponent<SpriteRenderer>().sprite);
		// the closed door does nothing
		Play("axis Vertical -1", "wait 20");
		// 20 frames at 3 units a second cover 1.2 units, past the closed door's y of -4, and
		// nothing loads.
		Assert.True(Find("PlayerOne").transform.position.y < -4);
		Assert.Equal(1, GameManager.roomsCleared);
	}

	[Fact]
	public void BrokenBlockMakesThePlayerOnItFall()
	{
		// an enemy crossing the floor breaks nothing
		StartIn("CrumblingBlockLevel", 4, 1, 3);
		Play("wait 150");
		Assert.DoesNotContain(All("CrumblingBlock(Clone)"), g => g.GetComponent<SpriteRenderer>().sprite != null);
		StartIn("CrumblingBlockLevel", 1, 2);
		// The block at the origin, where the players start.
		GameObject block = Host.objects.Find(g => g.name == "CrumblingBlock(Clone)" && g.transform.position.x == 0 && g.transform.position.y == 0);
		GameObject one = Find("PlayerOne");
		// Two crossings of 1.2 units each by player two leave the block in its second state.
		Play("axis Horizontal2 1", "wait 20", "axis Horizontal2 -1", "wait 20");
		Assert.Equal("BlockState2", block.GetComponent<SpriteRenderer>().sprite.name);
		Play("axis Horizontal2 1", "wait 20", "axis Horizontal2 0");
		Assert.Equal("BlockState3", block.GetComponent<SpriteRenderer>().sprite.name);
		// At the third state player one, standing on the block, stops moving, is tinted and
		// shrinks; 20 frames later the game is over.
		Assert.True(one.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(one.GetComponent<playerController>().enabled);
		Assert.True(one.GetComponent<SpriteRenderer>().color.r < 1);
		Assert.True(one.transform.localScale.x < 0.87f);
		Play("wait 20");
		Assert.Equal("GameOver", Application.loadedLevelName);
		// player two on a block that player one broke
		StartIn("CrumblingBlockLevel", 1, 2);
		GameObject two = Find("PlayerTwo");
		// Here player one makes the three crossings, and player two, still on the block, falls.
		Play("axis Horizontal 1", "wait 20", "axis Horizontal -1", "wait 20", "axis Horizontal 1", "wait 20", "axis Horizontal 0");
		Assert.False(two.GetComponent<playerController>().enabled);
		Assert.True(two.transform.localScale.x < 0.87f);
		Play("wait 20");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsHealthRoomsAndGems()
	{
		Program.Start(1);
		Play("click 1200 440", "wait 1");
		// Coordinates are absolute: Record adds the enclosing group's origin.
		Assert.Contains("DrawTexture (52.36, 52.36, 87.27, 87.27) healthHeadRed", GUI.calls);
		Assert.Contains(GUI.calls, c => c.StartsWith("DrawTexture") && c.EndsWith("healthHeadBlue"));
		Assert.Contains("Box (8.73, 349.09, 436.36, 381.82) 0", GUI.calls);
		// The gem box ends with X and the small-gem count, 7 once it is set below.
		Assert.Contains(GUI.calls, c => c.StartsWith("Box") && c.EndsWith("X 0"));
		GameManager.pTwoHP = 3;
		GameManager.smallgems = 7;
		Play("wait 1");
		// three quarters of the second bar, anchored at its bottom
		Assert.Contains("BeginGroup (130.91, 183.27, 87.27, 130.91) ", GUI.calls);
		Assert.Contains(GUI.calls, c => c.StartsWith("Box") && c.EndsWith("X 7"));
		// Player one at zero ends the run even though player two lives.
		GameManager.pOneHP = 0;
		Play("wait 1");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void LadderShowsWithEnoughRoomsAndGemsAndWins()
	{
		GameManager.biggems = 3;
		GameManager.mediumgems = 10;
		GameManager.smallgems = 30;
		StartIn("Level", 1, 1, 5);
		// The exact x for seed 1 with five rooms cleared and these gem counts.
		Assert.Equal(2.3765f, Find("Ladder(Clone)").transform.position.x);
		// 50 diagonal frames, about 2.12 units on each axis, reach the ladder and load Win.
		Play("axis Horizontal 1", "axis Vertical 1", "wait 50");
		Assert.Equal("Win", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverShowsGemsAndAfterADelayAKeyStartsANewRun()
	{
		GameManager.smallgems = 4;
		GameManager.mediumgems = 2;
		GameManager.biggems = 1;
		GameManager.lastDoor = 3;
		StartIn("GameOver", 1, 2, 4);
		// Small, medium and big gem counts, one per line.
		Assert.Contains(GUI.calls, c => c.StartsWith("Box") && c.EndsWith(" 4\n2\n1"));
		// After 10 frames, 0.2 s, a key is ignored; after 70 more, 1.6 s in all, it returns to the
		// menu.
		Play("wait 10", "key");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Play("wait 70", "key");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Going back to the menu resets the run's counters, checked together as one sum of 0.
		Assert.Equal(0, GameManager.playerAmount + GameManager.roomsCleared + GameManager.smallgems + GameManager.mediumgems + GameManager.biggems + GameManager.lastDoor);
	}
}
