/*
 * Drives the game's scripts through the Host loop. Each test resets the static engine state,
 * registers the four scenes again and loads one of them through the title, because only the title
 * creates the kept tally that the game and game-over scenes use. It then runs frames and sends the
 * messages a player or the engine's physics would send, and checks objects, fields and the console
 * log. Enemies are copied straight from the Spawner's template instead of waiting for spawns, and
 * sounds are counted by the clip names that Scenes gives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, on the scenes as the start lays them out, then the rules the jobs rest on.
/// </summary>
public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test; Register must
	/// follow Reset because Reset also clears the level list.
	/// </summary>
	public JobTests()
	{
		Host.Reset();
		Scenes.Register();
	}

	/// <summary>Starts at the title, as the game does, then loads the level asked for.</summary>
	static void Load(int level)
	{
		// Level 0 takes effect at the end of the first frame; a second load then replaces the
		// title, while the kept tally survives.
		Application.LoadLevel(0);
		Host.Run(1);
		if (level > 0) {
			Application.LoadLevel(level);
			Host.Run(1);
		}
	}

	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	static Collider Collider(string name) => GameObject.Find(name).collider;
	static int Heard(string clip) => Host.log.Count(line => line == "sound " + clip);

	static void Click(float x, float y)
	{
		Host.click = new Vector3(x, y, 0);
		Host.Run(1);
	}

	/// <summary>
	/// Copies the template directly, so the copy's Awake runs now and its Start runs on the next
	/// frame.
	/// </summary>
	static GameObject Spawn(float x, float y, float z) =>
		((Transform)Object.Instantiate(Get<Spawner>("Spawner").Objectman, new Vector3(x, y, z), Quaternion.identity)).gameObject;

	[Fact]
	public void TitleLoadsTheMenuAfterTimemaxFrames()
	{
		Load(0);
		// The load frame builds the title without updating it, so these 99 frames are its first 99
		// Updates; the next frame is the 100th, which reaches timemax and loads the menu.
		Host.Run(99);
		Assert.Equal("title", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsTheCursorOpensPagesAndStartsTheGame()
	{
		Load(1);
		// The cursor is hidden and locked first so that the asserts show the menu changing both.
		Screen.showCursor = false;
		Screen.lockCursor = true;
		Click(350, 380);
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		Click(350, 440);
		Assert.Equal(2, Host.log.Count(line => line.StartsWith("open window.open(")));
		Click(350, 340);
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(3, Heard("button"));
	}

	[Fact]
	public void FadesOutFadesInHeldAtOneAndFitsTheScreen()
	{
		Load(0);
		Host.Run(1);
		// After the title's first Update the black overlay's alpha is 0.99, and its pixelInset
		// matches the 800×600 screen that Screen fixes.
		Assert.Equal(0.99f, Get<GUITexture>("black").color.a, 4);
		Assert.Equal(new Rect(0, 0, 800, 600), Get<GUITexture>("black").pixelInset);
		// Without this the title would load the menu within the 152 frames below and destroy the
		// fade object.
		Get<titlenextscene>("title").timemax = 1000;
		var fade = new GameObject("fade");
		fade.AddComponent<GUITexture>();
		// Fade 1 runs the other way: alpha is 0.01 after one frame and exactly 1 after 150 more,
		// so it stops at 1 rather than passing it.
		fade.AddComponent<FadeIn>().Fade = 1;
		Host.Run(1);
		Assert.Equal(0.01f, fade.GetComponent<GUITexture>().color.a, 4);
		Host.Run(150);
		Assert.Equal(1f, fade.GetComponent<GUITexture>().color.a);
	}

	[Fact]
	public void SpawnerHidesItselfAndSpawnsNearItEachInterval()
	{
		Load(2);
		var spawner = Get<Spawner>("Spawner");
		// Counting the load frame, the game has had 99 Updates here with no spawn, and the 100th
		// matches timeSpawnMax.
		Host.Run(99);
		Assert.False(spawner.renderer.enabled);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		Host.Run(1);
		var enemy = GameObject.FindGameObjectWithTag("enemy");
		Assert.Equal("zombie(Clone)", enemy.name);
		// The bound 7.1 is a little over 5·√2 ≈ 7.07, so it allows offsets of up to radiun 5 on
		// two axes at once.
		Assert.InRange((enemy.transform.position - spawner.transform.position).magnitude, 0, 7.1f);
	}

	[Fact]
	public void SpawnIntervalFloorsAtTenFramesAndSpawningStopsAtTwentyEnemies()
	{
		Load(2);
		// This is set after Load because building the game scene zeroes the tally, as
		// HudShowsAmmoKillsAndMoneyOfAFreshTally checks.
		Get<VarPackage>("VarRoad").Kill = 100;
		Host.Run(9);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		Host.Run(1);
		Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));
		for (int i = 0; i < 19; i++)
			new GameObject("enemy " + i) { tag = "enemy" };
		Host.Run(30);
		Assert.Equal(20, GameObject.FindGameObjectsWithTag("enemy").Length);
	}

	[Fact]
	public void EnemyChasesThePlayerLevelWithItselfGroansAndSteps()
	{
		Load(2);
		var enemy = Spawn(0, 1, 10);
		// A distinct clip name keeps this enemy's groans apart from those of the enemies the
		// spawner makes.
		enemy.GetComponent<Enemy>().sounds = new[] { new AudioClip { name = "moan" } };
		Host.Run(1);
		Assert.Equal(1, enemy.transform.position.y);
		// With the player at the origin, the enemy kept y 1 and stepped 0.06 in z, which is 3
		// units a second at 0.02 s a frame; a facing of (0,0,−10) shows that LookAt ran before the
		// step and aimed at the player's point raised to the enemy's height.
		Assert.Equal(9.94f, enemy.transform.position.z, 4);
		Assert.Equal(new Vector3(0, 0, -10), enemy.transform.rotation.forward);
		Assert.Equal(1, Heard("moan"));
		Host.Run(200);
		Assert.Equal(1, Heard("moan"));
		Host.Run(300);
		Assert.True(Heard("moan") > 1);
		for (int call = 0; call < 27; call++)
			enemy.SendMessage("Walker");
		Assert.Equal(2, Heard("step"));
	}

	[Fact]
	public void EnemyStartsRunningAfterItsRandomDelay()
	{
		Load(2);
		var enemy = Spawn(0, 0, 10).GetComponent<Enemy>();
		enemy.state = 1;
		enemy.cooldownHit = 1;
		enemy.cooldownHitMax = 1000;
		Host.Run(1);
		// IsPlaying is true only for the clip that was last CrossFaded, so this shows whether Run
		// has been chosen yet.
		Assert.False(enemy.animation.IsPlaying("Run"));
		Host.Run(150);
		Assert.True(enemy.animation.IsPlaying("Run"));
	}

	[Fact]
	public void EnemyBitesOncePerPlayerContactThenChasesAgain()
	{
		Load(2);
		var enemy = Spawn(0, 0, 10).GetComponent<Enemy>();
		// Contact with anything but the player leaves the state at 0; contact with the player
		// holds state 1 for 49 frames with one bite, and the 50th frame returns it to 0.
		enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("barricade")));
		Assert.Equal(0, enemy.state);
		enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Player")));
		Host.Run(49);
		Assert.Equal(1, enemy.state);
		Assert.Equal(1, Heard("bite"));
		Host.Run(1);
		Assert.Equal(0, enemy.state);
	}

	[Fact]
	public void EnemyShotToMinusExplovarDiesLeavesAPosedBodyAndCountsAKill()
	{
		Load(2);
		var enemy = Spawn(0, 0, 10);
		var head = enemy.transform.Find("head");
		head.localScale = new Vector3(2, 2, 2);
		enemy.SendMessage("ApplyForce", new Vector3(0, 0, 1));
		enemy.SendMessage("ApplyDamage", 110f);
		// The force message only stores its vector as hitdirection.
		Assert.Equal(new Vector3(0, 0, 1), enemy.GetComponent<DamageManager>().hitdirection);
		Host.Run(1);
		Assert.False(enemy);
		Assert.Equal(1, Get<VarPackage>("VarRoad").Kill);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Heard("flesh"), Heard("die"), Heard("boom") });
		var body = GameObject.Find("body(Clone)").transform;
		Assert.Equal(enemy.transform.position, body.position);
		Assert.Equal(head.localScale, body.Find("head").localScale);
		Assert.True(GameObject.Find("blood(Clone)"));
		// The next 151 frames, about 3 s, remove the blood but keep the body.
		Host.Run(151);
		Assert.Null(GameObject.Find("blood(Clone)"));
		Assert.True(body);
	}

	[Fact]
	public void EnemyShotPastMinusExplovarExplodesInstead()
	{
		Load(2);
		var enemy = Spawn(0, 0, 10);
		// 111 is one more than the 110 of the previous test, which is the point where death turns
		// into an explosion with no body.
		enemy.SendMessage("ApplyDamage", 111f);
		Host.Run(1);
		Assert.False(enemy);
		Assert.Equal(1, Get<VarPackage>("VarRoad").Kill);
		Assert.Equal(new[] { 1, 0 }, new[] { Heard("boom"), Heard("die") });
		Assert.True(GameObject.Find("explosion(Clone)"));
		Assert.Null(GameObject.Find("body(Clone)"));
	}

	[Fact]
	public void AboutOneDeadEnemyInEightDropsItsItem()
	{
		Load(2);
		for (int i = 0; i < 100; i++) {
			Spawn(0, 0, 10).SendMessage("ApplyDamage", 100f);
			Host.Run(1);
		}
		// One in eight of 100 would be 12.5, and the range 4 to 25 leaves room for the seeded
		// randomness.
		Assert.InRange(Host.objects.Count(o => o.name == "ammo box(Clone)"), 4, 25);
	}

	[Fact]
	public void ExplosionPushesBodiesWithinItsRadiusAway()
	{
		Load(2);
		// The blast at (0,0,16) has radius 8, so this enemy 3 units to the side is pushed in +x,
		// while the crate at (5,0,5), about 12 away, is not.
		var near = Spawn(3, 0, 16).GetComponent<Rigidbody>();
		Spawn(0, 0, 16).SendMessage("ApplyDamage", 200f);
		Host.Run(2);
		Assert.True(near.velocity.x > 0);
		Assert.Equal(new Vector3(0, 0, 0), Get<Rigidbody>("crate").velocity);
	}

	[Fact]
	public void AttackTriggerBreaksTheBarricadeAndHitsThePlayer()
	{
		Load(2);
		var attack = Spawn(0, 0, 10).transform.Find("attack").gameObject;
		var barricade = Get<blocker>("barricade");
		for (int stay = 0; stay < 51; stay++)
			attack.SendMessage("OnTriggerStay", Collider("barricade"));
		// One 30-point hit lands within the first 51 stays and another on the 52nd; two more
		// direct hits of 30 take 40 below zero, which is clamped to 0 HP and 0 percent.
		Assert.Equal(70, barricade.HP);
		attack.SendMessage("OnTriggerStay", Collider("barricade"));
		Assert.Equal(40, barricade.HP);
		barricade.Damage(30);
		barricade.Damage(30);
		Assert.Equal(new[] { 0, 0 }, new[] { barricade.HP, barricade.percen });

		var bite = Spawn(2, 0, 5).transform.Find("attack");
		bite.gameObject.SendMessage("OnTriggerStay", Collider("Player"));
		Assert.True(Get<hittodead>("dead").Hited);
		// The camera sits at the origin, so its facing equals the point LookAt aimed at, 3 above
		// the biting enemy at (2,0,5).
		Assert.Equal(new Vector3(2, 3, 5), GameObject.Find("Main Camera").transform.rotation.forward);
	}

	[Fact]
	public void FirstHitShowsTheOverlayFadesToBlackAndEndsTheGame()
	{
		Load(2);
		// One frame runs Start, so the overlay begins at alpha 0.
		Host.Run(1);
		var dead = Get<hittodead>("dead");
		Assert.Equal(0, dead.guiTexture.color.a);
		// The second Hit adds no sound, so only the first hit counts.
		dead.Hit();
		dead.Hit();
		Assert.Equal(new[] { 1, 1 }, new[] { Heard("scream"), Heard("hit") });
		// Counting from the hit, the overlay is full at frame 199 with the black fade not yet
		// started, the fade starts at frame 200, and gameOver loads 100 frames later.
		Host.Run(199);
		Assert.Equal(1, dead.guiTexture.color.a);
		Assert.Equal(0, Get<FadeIn>("black").Fade);
		Host.Run(1);
		Assert.Equal(1, Get<FadeIn>("black").Fade);
		Host.Run(99);
		Assert.Equal("game", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("gameOver", Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsAmmoKillsAndMoneyOfAFreshTally()
	{
		Load(0);
		var tally = Get<VarPackage>("VarRoad");
		tally.Kill = 7;
		tally.Money = 9;
		// The kill and money set in the title are zeroed when the game scene is built.
		Application.LoadLevel(2);
		Host.Run(1);
		Assert.Equal(new[] { 0, 0 }, new[] { tally.Kill, tally.Money });
		tally.AddKill();
		tally.Money = 250;
		Host.Run(1);
		// One game frame turns the listener volume down to 0.5 from the 1 that Host.Reset sets.
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(new[] { "12", "48", "1", "$250" },
			new[] { "ammotext", "ammotextpack", "scoretext", "moneytext" }.Select(name => GameObject.Find(name).guiText.text));
	}

	[Fact]
	public void KillTallyOutlivesSceneLoads()
	{
		Load(2);
		var tally = Get<VarPackage>("VarRoad");
		tally.AddKill();
		Application.LoadLevel("gameOver");
		Host.Run(1);
		// After the load the tally is the same kept instance, while scene objects such as Player
		// are gone.
		Assert.Same(tally, Get<VarPackage>("VarRoad"));
		Assert.Equal(1, tally.Kill);
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void PopupOffersRepairOrGunsAndClearsOnLeaving()
	{
		Load(2);
		var player = GameObject.Find("Player");
		var popup = GameObject.Find("popuptext").guiText;
		player.SendMessage("OnTriggerStay", Collider("barricade"));
		// At full HP no repair offer shows, and at 70 HP the text shows 70%.
		Assert.Equal("", popup.text);
		Get<blocker>("barricade").Damage(30);
		player.SendMessage("OnTriggerStay", Collider("barricade"));
		Assert.Equal("Hold E to repair \n70%", popup.text);
		player.SendMessage("OnTriggerExit", Collider("barricade"));
		Assert.Equal("", popup.text);
		player.SendMessage("OnTriggerStay", Collider("shotgun pickup"));
		// Without the gun the pickup shows its buy price; with it, the ammo price and a grab
		// prompt.
		Assert.Equal("Press G Buy $500", popup.text);
		Get<guncontrol>("shotgun").Have = true;
		player.SendMessage("OnTriggerStay", Collider("shotgun pickup"));
		Assert.Equal("Press G Buy Ammo $50\n Press E grab", popup.text);
	}

	[Fact]
	public void GameOverShowsTheScoreAndOkGoesToTheMenu()
	{
		Load(3);
		Get<VarPackage>("VarRoad").Kill = 5;
		Screen.showCursor = false;
		Screen.lockCursor = true;
		Host.Run(1);
		Assert.Equal("5", GameObject.Find("score").guiText.text);
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		Click(390, 460);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Assert.Equal(1, Heard("button"));
	}

	[Fact]
	public void CollisionsWithThePlayerAndTheFirstEnemyAreIgnoredOnlyWhenAnEnemyExists()
	{
		Load(2);
		Host.Run(1);
		Assert.True(Physics.GetIgnoreCollision(Collider("Player"), Collider("fence")));
		Spawn(0, 0, 10).SendMessage("ApplyDamage", 100f);
		Host.Run(2);
		// With no enemy alive, the body gets no ignore with the player; with one alive at z 12,
		// the next body ignores both the player and that enemy.
		Assert.False(Physics.GetIgnoreCollision(Collider("Player"), Collider("body(Clone)")));
		var enemy = Spawn(0, 0, 12);
		Spawn(0, 0, 10).SendMessage("ApplyDamage", 100f);
		Host.Run(2);
		var body = Host.objects.Last(o => o.name == "body(Clone)").collider;
		Assert.True(Physics.GetIgnoreCollision(Collider("Player"), body));
		Assert.True(Physics.GetIgnoreCollision(enemy.collider, body));
	}

	[Fact]
	public void CrateSoundsOnEachCollision()
	{
		Load(2);
		GameObject.Find("crate").SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Player")));
		GameObject.Find("crate").SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Player")));
		Assert.Equal(2, Heard("thud"));
	}

	[Fact]
	public void ThunderFlashesRarelyAndLosesATenthEachFrame()
	{
		Load(2);
		var light = Get<Light>("light");
		int flashes = 0;
		for (int frame = 0; frame < 1000; frame++) {
			float before = light.intensity;
			Host.Run(1);
			if (light.intensity > before) {
				flashes++;
				// The bounds carry the 0.9 factor, so a flash is checked after that frame's decay
				// has already been applied once.
				Assert.InRange(light.intensity, 1.6f * 0.9f, 11.0f * 0.9f);
			} else {
				Assert.Equal(before * 0.9f, light.intensity, 4);
			}
		}
		Assert.Equal(flashes, Heard("thunder"));
		// 1000 frames are 20 s, and the flashes, each matched by one thunder sound, must number
		// from 1 to 12.
		Assert.InRange(flashes, 1, 12);
	}

	[Fact]
	public void HeadcutShrinksALostHead()
	{
		Load(2);
		var head = Spawn(0, 0, 10).transform.Find("head");
		Host.Run(1);
		Assert.Equal(new Vector3(1, 1, 1), head.localScale);
		head.gameObject.GetComponent<headcut>().headlose = 1;
		Host.Run(1);
		// headlose 1 shrinks the head to 0.01 on the next frame, while at 0 the head stays at
		// scale 1.
		Assert.Equal(new Vector3(0.01f, 0.01f, 0.01f), head.localScale);
	}
}
