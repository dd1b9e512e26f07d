// The host's part that the engine's scene files would do: the game's scenes, in build order, laid out
// in code from the game's own components. Art and clips are blank placeholders with names.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// The order of these adds is the build order that LoadLevel(int) indexes: 0 title, 1
		// Mainmenu, 2 game, 3 gameOver.
		Host.levels.Add(("title", Title));
		Host.levels.Add(("Mainmenu", Menu));
		Host.levels.Add(("game", Game));
		Host.levels.Add(("gameOver", GameOver));
	}

	static void Title()
	{
		// The tally object is made only here, and its Awake marks it kept, so later scenes find it
		// only if the title was loaded first.
		new GameObject("VarRoad").AddComponent<VarPackage>();
		var title = new GameObject("title").AddComponent<titlenextscene>();
		title.timemax = 100;
		title.levelnext = "Mainmenu";
		Black();
	}

	static void Menu()
	{
		new GameObject("menu").AddComponent<UImenu>().SoundBT = Clips("button")[0];
	}

	static void GameOver()
	{
		new GameObject("over").AddComponent<overui>().SoundBT = Clips("button")[0];
		new GameObject("score").AddComponent<GUIText>();
	}

	static void Game()
	{
		var player = Place("Player", "Player", 0, 0, 0);
		player.AddComponent<Collider>();
		player.AddComponent<popupcheck>();
		// Player is already in the scene, so Child makes GunManager a live object rather than a
		// template.
		var guns = Child(player, "GunManager").AddComponent<GunManager>();
		guns.Ammo = 12;
		guns.AmmoPack = 48;
		// The shotgun sits at index 1 of TheGun, which is the index that the shotgun pickup's
		// GunIndex names.
		guns.TheGun = new[] { Gun(guns, "pistol", true, 0, 20), Gun(guns, "shotgun", false, 500, 50) };
		new GameObject("Main Camera");
		foreach (string text in new[] { "ammotext", "ammotextpack", "scoretext", "moneytext", "popuptext" })
			new GameObject(text).AddComponent<GUIText>();
		new GameObject("HUD").AddComponent<UImanager>();
		var dead = new GameObject("dead");
		dead.AddComponent<GUITexture>();
		var death = dead.AddComponent<hittodead>();
		death.sounddead = Clips("scream");
		death.soundhit = Clips("hit")[0];
		Black();
		var spawner = Place("Spawner", "Untagged", 0, 0, 20);
		// The Spawner gets a Renderer of its own because the tests expect it to be disabled after
		// the scene starts.
		spawner.AddComponent<Renderer>();
		var spawn = spawner.AddComponent<Spawner>();
		// The zombie is a template kept out of Host.objects, so it runs no frames and is not found
		// by tag; only its copies act.
		spawn.Objectman = Zombie().transform;
		spawn.timeSpawnMax = 100;
		spawn.radiun = 5;
		Place("barricade", "blocker", 0, 0, 10).AddComponent<Collider>().gameObject.AddComponent<blocker>();
		Place("shotgun pickup", "weapon", 3, 0, 0).AddComponent<Collider>().gameObject.AddComponent<pickupweapon>().GunIndex = 1;
		var crate = Place("crate", "Untagged", 5, 0, 5);
		crate.AddComponent<Collider>();
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<Physic>().sounds = Clips("thud");
		Place("fence", "Untagged", -5, 0, 0).AddComponent<Collider>().gameObject.AddComponent<IngnorePlayer>();
		var light = new GameObject("light");
		light.AddComponent<Light>();
		light.AddComponent<thunderflash>().ThunderSound = Clips("thunder");
	}

	/// <summary>The enemy template that the Spawner copies into the scene.</summary>
	static GameObject Zombie()
	{
		// Components added to a template skip Awake, and Instantiate calls Awake on each copy once
		// the copy is wired.
		var zombie = Host.Template("zombie");
		zombie.tag = "enemy";
		zombie.AddComponent<Collider>();
		zombie.AddComponent<Rigidbody>();
		zombie.AddComponent<Animation>();
		var enemy = zombie.AddComponent<Enemy>();
		// Myself points into the template, and Instantiate rewrites such references so that each
		// copy's Myself is its own transform.
		enemy.Myself = zombie.transform;
		enemy.sounds = Clips("groan");
		enemy.soundsHit = Clips("bite");
		enemy.footstepSound = Clips("step");
		var damage = zombie.AddComponent<DamageManager>();
		damage.hitsound = Clips("flesh");
		damage.dieSound = Clips("die");
		damage.soundsExplosion = Clips("boom");
		// Blood, the ammo box, the body and the explosion are separate templates outside the
		// zombie's hierarchy, so the copies keep pointing at these templates.
		damage.particleHit = Host.Template("blood").transform;
		damage.itemdrop = new[] { Host.Template("ammo box").transform };
		var body = Host.Template("body");
		body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<ignoreCollision>();
		// The body is a template, so this head is a template too and is copied along with the
		// body.
		Child(body, "head");
		damage.deadReplacement = body.transform;
		var explosion = Host.Template("explosion").AddComponent<Explosion>();
		explosion.Force = 10;
		explosion.Radius = 8;
		damage.exploElement = explosion.transform;
		Child(zombie, "head").AddComponent<headcut>();
		var attack = Child(zombie, "attack");
		attack.AddComponent<Collider>();
		attack.AddComponent<attackblocker>();
		return zombie;
	}

	static void Black()
	{
		var black = new GameObject("black");
		black.AddComponent<GUITexture>();
		black.AddComponent<FadeIn>();
		black.AddComponent<Fitscreen>();
	}

	static GameObject Gun(GunManager guns, string name, bool have, int priceBuy, int priceAmmo)
	{
		var gun = Child(guns.gameObject, name);
		var control = gun.AddComponent<guncontrol>();
		control.Have = have;
		control.PriceBuy = priceBuy;
		control.PriceAmmo = priceAmmo;
		return gun;
	}

	static GameObject Place(string name, string tag, float x, float y, float z)
	{
		var placed = new GameObject(name) { tag = tag };
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	/// <summary>A child is a template where its parent is one.</summary>
	static GameObject Child(GameObject parent, string name)
	{
		// Membership in Host.objects tells a scene object apart from a template, because
		// Host.Template removes a template from that list.
		var child = Host.objects.Contains(parent) ? new GameObject(name) : Host.Template(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Each clip array holds a single clip, and its name is what the sound log prints and what the
	/// tests count.
	/// </summary>
	static AudioClip[] Clips(string name) => new[] { new AudioClip { name = name } };
}
