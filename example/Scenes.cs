// The engine's part of the game: builds each scene in code, wired as the scene files would wire it,
// and feeds the player's input frame by frame. Art and sounds are blank placeholders.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// One blank clip serves every sound field, since AudioSource.PlayOneShot does nothing with the
	/// clip it is given.
	/// </summary>
	static readonly AudioClip Sound = new AudioClip();

	/// <summary>A new game: the Master (level 2) is made once and kept, then the OverWorld loads.</summary>
	public static Master Start()
	{
		// Reset comes first: it clears the engine's object, coroutine and trigger lists, zeroes
		// the clock and reseeds Random to 1, so the same input script always plays out the same
		// way.
		Engine.Reset();
		// Engine.Load calls Builder at the end of any frame in which Application.LoadLevel was
		// called, passing the scene name.
		Engine.Builder = Build;
		// The tag "Master" is how other scripts find this object; Master.Awake marks it
		// DontDestroyOnLoad, and Load keeps only objects whose root is kept.
		Master master = Make("Master", 0, 0, "Master").AddComponent<Master>();
		master.level = 2;
		// LoadLevel only records the name, so the OverWorld does not exist until the empty frame
		// below finishes and Load builds it.
		Application.LoadLevel("OverWorld");
		Engine.Frame(new Dictionary<string, float>());
		return master;
	}

	/// <summary>One input line: a frame count, then Name=value pairs split by commas, held for those frames; # starts a comment.</summary>
	public static void Play(string line)
	{
		// Text after the first '#' is dropped, so a comment-only or blank line returns without
		// running a frame.
		line = line.Split('#')[0].Trim();
		if (line.Length == 0)
			return;
		// The line splits at its first space. For example, "30 Horizontal=1,Fire1=1" gives the
		// count "30" and the pairs text; a bare "30" runs 30 frames with nothing held.
		string[] parts = line.Split(' ', 2);
		var held = new Dictionary<string, float>();
		if (parts.Length > 1)
			foreach (string pair in parts[1].Split(','))
			{
				string[] nameValue = pair.Split('=');
				// The invariant culture makes "0.5" parse the same under any locale. A pair
				// without '=' throws, and a repeated name keeps its last value.
				held[nameValue[0].Trim()] = float.Parse(nameValue[1], CultureInfo.InvariantCulture);
			}
		// The same dictionary is held every frame, so Input.GetButtonDown is true only on the
		// first of these frames. A count of zero or less runs no frames.
		for (int i = int.Parse(parts[0]); i > 0; i--)
			Engine.Frame(held);
	}

	static void Build(string name)
	{
		// Any name other than these two, the dungeons included, is built as a looping area.
		if (name == "OverWorld")
			OverWorld();
		else if (name == "CreditsScreen")
			Credits();
		else
			Area(name);
	}

	static GameObject Make(string name, float x, float z, string tag = "Untagged", GameObject parent = null)
	{
		// Roots sit at height 5, and children sit at local height 0 under their parent.
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		// The parent is set before the local position so that the position is taken relative to
		// that parent.
		o.transform.localPosition = new Vector3(x, parent == null ? 5f : 0f, z);
		return o;
	}

	/// <summary>A thing that is seen, with a trigger box when it has a tag.</summary>
	static GameObject Thing(string name, float x, float z, string tag = "Untagged", GameObject parent = null)
	{
		GameObject o = Make(name, x, z, tag, parent);
		o.AddComponent<Renderer>();
		// Only tagged things get a trigger box (side 10 by default), so untagged scenery never
		// takes part in Engine.Triggers.
		if (tag != "Untagged")
			o.AddComponent<Collider>();
		return o;
	}

	static GameObject Prefab(GameObject o)
	{
		// An inactive object is not running: it gets no messages, pairs with no collider and is
		// not listed in Roots. Engine.Instantiate activates its copies.
		o.SetActive(false);
		return o;
	}

	static GameObject Link(int direction)
	{
		GameObject link = Make("Link", 0, 0, "Player");
		link.AddComponent<CharacterController>();
		link.AddComponent<AudioSource>();
		link.AddComponent<Collider>();
		LinkWalker walker = link.AddComponent<LinkWalker>();
		walker.direction = direction;
		walker.swordSound = walker.stairsSound = walker.hurtSound = walker.deathSound = walker.itemSound = walker.triforceSound = walker.heartSound = Sound;
		walker.sparkle = Prefab(Thing("Sparkle", 0, 0));
		walker.fadeOut = Prefab(Thing("FadeOut", 0, 0));
		walker.fadeOut.AddComponent<FadeOut>();
		walker.panOut = Prefab(Thing("PanOut", 0, 0));
		LerpOff pan = walker.panOut.AddComponent<LerpOff>();
		pan.end = 100f;
		// This takes whatever triforceTime LinkWalker holds right after AddComponent.
		pan.speed = walker.triforceTime;
		pan.remove = true;
		walker.graphic = Thing("Graphic", 0, 0, parent: link);
		linkAnimation animation = walker.graphic.AddComponent<linkAnimation>();
		animation.fps = 8;
		animation.greyLink = new Texture();
		animation.greenLink = new Texture();
		// The swords are inactive children set 10 units toward each facing. Triggers never pairs
		// colliders that share a root, so a sword never touches Link.
		animation.swordUp = Prefab(Make("SwordUp", 0, 10, "Sword", link));
		animation.swordDown = Prefab(Make("SwordDown", 0, -10, "Sword", link));
		animation.swordLeft = Prefab(Make("SwordLeft", -10, 0, "Sword", link));
		animation.swordRight = Prefab(Make("SwordRight", 10, 0, "Sword", link));
		foreach (GameObject sword in new[] { animation.swordUp, animation.swordDown, animation.swordLeft, animation.swordRight })
			sword.AddComponent<Collider>();
		animation.item = Prefab(Thing("ItemPose", 0, 10, parent: link));
		animation.triforce = Prefab(Thing("TriforcePose", 0, 10, parent: link));
		return link;
	}

	/// <summary>The camera with its death greying, and the life meter.</summary>
	static GameObject Camera()
	{
		GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
		camera.AddComponent<AudioSource>().Play();
		camera.AddComponent<CameraDeath>();
		// The greying starts switched off; only its enabled flag matters.
		camera.AddComponent<GrayscaleEffect>().enabled = false;
		GameObject lifeMeter = Make("LifeMeter", 0, 0);
		lifeMeter.AddComponent<GUITexture>();
		LifeMeter meter = lifeMeter.AddComponent<LifeMeter>();
		meter.life0 = new Texture2D();
		meter.life1 = new Texture2D();
		meter.life2 = new Texture2D();
		meter.life3 = new Texture2D();
		meter.life4 = new Texture2D();
		meter.life5 = new Texture2D();
		meter.life6 = new Texture2D();
		return camera;
	}

	static GameObject Enemy(string name, bool armoured, GameObject shot, GameObject sparkle)
	{
		GameObject enemy = Make(name, 0, 0, "Enemy");
		enemy.AddComponent<CharacterController>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Collider>();
		EnemyMover mover = enemy.AddComponent<EnemyMover>();
		mover.isDarkNut = armoured;
		// An armoured enemy starts with 2 life, and any other enemy with 1.
		mover.life = armoured ? 2 : 1;
		mover.swordShot = shot;
		mover.sparkle = sparkle;
		mover.hit = mover.dead = mover.block = Sound;
		EnemyAnimation animation = Thing("EnemyGraphic", 0, 0, parent: enemy).AddComponent<EnemyAnimation>();
		// Engine.Instantiate repoints public fields that refer into the copied tree, so a copy's
		// animation follows that copy. Shot and sparkle lie outside the tree and stay shared.
		animation.enemy = enemy;
		animation.fps = 8;
		animation.normalEnemy = new Texture();
		animation.hurtEnemy = new Texture();
		// The enemy's graphic child is made before the enemy is deactivated, so it belongs to the
		// prefab and is copied with it.
		return Prefab(enemy);
	}

	static void OverWorld()
	{
		Link(0);
		GameObject camera = Camera();
		CameraFollow follow = camera.AddComponent<CameraFollow>();
		follow.message1 = Prefab(Thing("message1", 0, 0, parent: camera));
		follow.message2 = Prefab(Thing("message2", 0, 0, parent: camera));
		follow.message3 = Prefab(Thing("message3", 0, 0, parent: camera));
		follow.message4 = Prefab(Thing("message4", 0, 0, parent: camera));
		// Stairs are built with Make, not Thing, so they have no Renderer; their trigger box is
		// added by hand.
		Make("Entrance1", -35, 50, "Stairs").AddComponent<Collider>();
		Make("Entrance2", -165, 180, "Stairs").AddComponent<Collider>();
		Make("Entrance3", 195, 180, "Stairs").AddComponent<Collider>();
		Make("Exit1", 0, -190, "Stairs").AddComponent<Collider>();
		Make("Exit2", -160, -190, "Stairs").AddComponent<Collider>();
		Make("Exit3", 160, -190, "Stairs").AddComponent<Collider>();
		Make("LostHills", -60, -40, "Stairs").AddComponent<Collider>();
		Make("LostRoads", 0, -40, "Stairs").AddComponent<Collider>();
		Make("LostWoods", 60, -40, "Stairs").AddComponent<Collider>();
		Thing("Sword", 0, -130, "Item").AddComponent<DestroyObjects>().zero = true;
		FlickerOut flicker = Thing("SwordFlicker", 0, -130).AddComponent<FlickerOut>();
		flicker.message = follow.message1;
		flicker.tutorial = Thing("SlashHint", 0, -150);
		flicker.tutorial.AddComponent<AutoDisable>();
		flicker.tutorial.AddComponent<FadeOutOnSlash>();
		Thing("Triforce 1", -160, -130, "Triforce").AddComponent<DestroyObjects>().one = true;
		Thing("Triforce 2", 160, -130, "Triforce").AddComponent<DestroyObjects>().two = true;
		Thing("Triforce 3", 0, -100, "Triforce").AddComponent<DestroyObjects>().three = true;
		Thing("Heart", 40, -20, "Heart");
		Thing("MoveHint", 0, 20).AddComponent<FadeOutOnMove>();
		// The cloud sits midway between its markers: x (80 + -80) / 2 = 0 and z (180 + 60) / 2 =
		// 120.
		Cloud(0, 120, Make("EnemyMax", 80, 180), Make("EnemyMin", -80, 60));
	}

	/// <summary>An enemy cloud bounded by max and min, with its five enemies, their shot, sparkle and heart.</summary>
	static void Cloud(float x, float z, GameObject max, GameObject min)
	{
		GameObject shot = Prefab(Thing("Shot", 0, 0));
		shot.AddComponent<ShotMover>();
		// The collider sits on a tagged child, because the untagged shot Thing gets none of its
		// own.
		Make("Projectile", 0, 0, "Projectile", shot).AddComponent<Collider>();
		GameObject sparkle = Prefab(Thing("Sparkle", 0, 0));
		// The heart prefab is made here and held by the sparkle prefab.
		sparkle.AddComponent<EnemyDestroyed>().heartDrop = Prefab(Thing("Heart", 0, 0, "Heart"));
		EnemyCreated cloud = Thing("Cloud", x, z).AddComponent<EnemyCreated>();
		cloud.cloudEnd = new Material();
		cloud.max = max;
		cloud.min = min;
		cloud.enemy1 = Enemy("Enemy1", false, shot, sparkle);
		cloud.enemy2 = Enemy("Enemy2", false, shot, sparkle);
		cloud.enemy3 = Enemy("Enemy3", false, shot, sparkle);
		cloud.enemy4 = Enemy("Enemy4", false, shot, sparkle);
		cloud.enemy5 = Enemy("ArmouredEnemy", true, shot, sparkle);
	}

	/// <summary>The looping areas and dungeons: Link and the four turned copies that loopCharacter spawns; the Lost Hills and Woods hold a secret.</summary>
	static void Area(string name)
	{
		// Only links[0] is active; links[1] to links[4] are inactive prefabs facing 0, 1, 2 and 3.
		GameObject[] links = { Link(0), Prefab(Link(0)), Prefab(Link(1)), Prefab(Link(2)), Prefab(Link(3)) };
		foreach (GameObject link in links)
		{
			// The prefabs get loopCharacter too, so any copy made from them carries it.
			loopCharacter loop = link.AddComponent<loopCharacter>();
			loop.direction = link.GetComponent<LinkWalker>().direction;
			loop.linkPrefab = links[1];
			loop.link90Prefab = links[2];
			loop.link180Prefab = links[3];
			loop.link270Prefab = links[4];
		}
		// Dungeon2-1 is two screens high and LostRoads three wide, for level 7's and level 9's shifted copies.
		float width = name == "LostRoads" ? 240 : 80;
		// Ordinary areas are bounded by Max (80, 60) and Min (-80, -60); LostRoads widens x to
		// ±240.
		float height = name == "Dungeon2-1" ? 120 : 60;
		GameObject max = Make("Max", width, height);
		GameObject min = Make("Min", -width, -height);
		Camera();
		// A dungeon's cloud is centred at the origin and bounded by the same markers as the area.
		if (name.StartsWith("Dungeon"))
			Cloud(0, 0, max, min);
		if (name != "LostHills" && name != "LostWoods")
			return;
		GameObject changer = Make("LevelChanger", 0, 0);
		changer.AddComponent<AudioSource>();
		LevelChanger2 secret = changer.AddComponent<LevelChanger2>();
		secret.secret = Sound;
		secret.secretBush = Thing("SecretBush", 0, 30);
		// The hidden stairs take an Area name that Build accepts: "Dungeon1-1" in LostHills and
		// "Dungeon2-1" in LostWoods. They start inactive.
		secret.secretStairs = Prefab(Make(name == "LostHills" ? "Dungeon1-1" : "Dungeon2-1", 0, 30, "Stairs"));
		secret.secretStairs.AddComponent<Collider>();
	}

	static void Credits()
	{
		// The credits scene has no Link and no camera, only the typed text and the rotating hero.
		GameObject credits = Make("Credits", 0, 0);
		credits.AddComponent<GUIText>();
		credits.AddComponent<AudioSource>();
		AutoTyper typer = credits.AddComponent<AutoTyper>();
		typer.typedMessage = "Thanks for playing!";
		typer.textSound = Sound;
		Thing("Hero", 0, 0).AddComponent<CharacterRotate>();
		Thing("TiltHint", 0, -20).AddComponent<FadeOutOnTilt>();
	}
}
