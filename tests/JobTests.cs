using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played from the example's start.</summary>
public class JobTests : IDisposable
{
	/// <summary>
	/// xUnit calls Dispose after each test, so exception text logged during a test fails it even
	/// when all its asserts passed.
	/// </summary>
	public void Dispose()
	{
		Assert.DoesNotContain("Exception", Play.Log.ToString());
	}

	[Fact]
	public void J1_WalksFourWayAtTheLevelSpeed()
	{
		Play.New();
		linkAnimation animation = Play.Walker.graphic.GetComponent<linkAnimation>();
		Play.Run(60, "Horizontal=1");
		Assert.Equal(50f, Play.Link.transform.position.x, 1);
		Assert.Equal(3, animation.linkTurn);
		// With both axes held only the vertical one counts: x stays at 50 while z gains 25, which
		// is half of 50 in 30 of the 60 frames.
		Play.Run(30, "Horizontal=1, Vertical=1");
		Assert.Equal(50f, Play.Link.transform.position.x, 1);
		Assert.Equal(25f, Play.Link.transform.position.z, 1);
		Assert.Equal(2, animation.linkTurn);
	}

	[Fact]
	public void J2_SlashesOnlyWithTheSwordAndOncePerAttackRate()
	{
		Master master = Play.New();
		Play.Run(1, "Attack=1");
		Assert.False(Play.Walker.attack);
		master.sword = true;
		Play.Load("OverWorld", 2);
		Play.Run(1);
		Play.Run(1, "Attack=1");
		Assert.True(Play.Walker.attack);
		Assert.Equal(1, master.slashes);
		Assert.True(Play.Walker.graphic.GetComponent<linkAnimation>().swordDown.activeSelf);
		Play.Run(1);
		// A slash two frames after the last one is refused, but one after 40 more frames counts,
		// so the expected attack rate lies between those waits.
		Play.Run(1, "Attack=1");
		Assert.Equal(1, master.slashes);
		Play.Run(40);
		Play.Run(1, "Attack=1");
		Assert.Equal(2, master.slashes);
	}

	[Fact]
	public void J3_TheCloudWaitsForLinkThenHatchesOneEnemy()
	{
		Play.New();
		EnemyCreated cloud = Play.Get<EnemyCreated>("Cloud");
		// The cloud hatches nothing in 180 frames, until Link walks up toward it.
		Play.Run(180);
		Assert.Equal(0, Play.Count("Enemy"));
		Play.Run(90, "Vertical=1");
		Play.Run(60);
		Assert.Same(cloud.cloudEnd, cloud.GetComponent<Renderer>().material);
		Play.Run(60);
		Assert.Equal(1, Play.Count("Enemy"));
		EnemyMover enemy = GameObject.FindWithTag("Enemy").GetComponent<EnemyMover>();
		// The hatched enemy shares the cloud's max and min bound objects, and the cloud itself is
		// gone.
		Assert.Same(cloud.max, enemy.max);
		Assert.Same(cloud.min, enemy.min);
		Assert.Null(GameObject.Find("Cloud"));
	}

	[Fact]
	public void J4_EnemyTurnsBackAtTheEdgeAndItsShotEndsAtTheBounds()
	{
		Play.New();
		Play.Put(Play.Link, 150, 0);
		EnemyMover enemy = Play.Enemy(1, -70, 120);
		// Play.Enemy holds the enemy still with a timer of -100000; 51 makes it choose a direction
		// on the next frame, and at x -70 leftRight must become 1.
		enemy.timer = 51;
		Play.Run(1);
		Assert.Equal(1f, enemy.leftRight);
		Play.Run(60);
		Assert.True(enemy.transform.position.x > -70f);
		Assert.Equal(3, Play.Get<EnemyAnimation>("EnemyGraphic").enemyTurn);
		// Fired with oldDirection 2, the shot keeps its x and covers 30 units toward negative z in
		// 30 frames; 60 frames later it is expected to be destroyed, so == gives null.
		enemy.shot = true;
		enemy.oldDirection = 2;
		enemy.timer = 51;
		Play.Run(1);
		GameObject shot = GameObject.Find("Shot(Clone)");
		Vector3 start = shot.transform.position;
		Play.Run(30);
		Assert.Equal(start.x, shot.transform.position.x, 2);
		Assert.Equal(start.z - 30f, shot.transform.position.z, 0);
		Play.Run(60);
		Assert.True(shot == null);
	}

	[Fact]
	public void J5_SwordHitsArmourBlocksAndTheDefeatIsCounted()
	{
		Master master = Play.SwordHeld();
		EnemyMover armoured = Play.Enemy(5, 0, -12);
		GameObject sparkle = armoured.sparkle;
		armoured.upDown = 1;
		// Facing with upDown 1, the armoured enemy is expected to keep life 2; with upDown -1 the
		// next slash takes it to 1 and knocks it from z -12 to -18.
		Play.Run(1, "Attack=1");
		Play.Run(2);
		Assert.Equal(2, armoured.life);
		armoured.upDown = -1;
		Play.Run(40);
		Play.Run(1, "Attack=1");
		Play.Run(2);
		Assert.Equal(1, armoured.life);
		Assert.True(armoured.swordHit);
		Assert.Equal(-18f, armoured.transform.position.z, 1);
		Play.Run(40);
		Play.Run(1, "Attack=1");
		Play.Run(2);
		Assert.True(armoured == null);
		Assert.Equal(1, master.kills);
		Assert.Contains("ArmouredEnemy(Clone) has been defeated!", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
		// Extra sparkles cloned far away must all vanish within 40 frames, leaving master.drops
		// between 1 and 8 and equal to the Heart clones that Engine.Roots returns.
		for (int i = 0; i < 8; i++)
			UnityEngine.Object.Instantiate(sparkle, new Vector3(100f, 5f, -100f), Quaternion.identity);
		Play.Run(40);
		Assert.Null(GameObject.Find("Sparkle(Clone)"));
		Assert.InRange(master.drops, 1, 8);
		Assert.Equal(master.drops, Engine.Roots().FindAll(o => o.name == "Heart(Clone)").Count);
	}

	[Fact]
	public void J6_ContactHurtsThenSafetyThenDeathGreysAndRestarts()
	{
		Master master = Play.New();
		Play.Run(1);
		LifeMeter meter = Play.Get<LifeMeter>("LifeMeter");
		// Touching an enemy at x 5 brings life to 5, pushes Link back to x -8 and gives him the
		// grey texture.
		EnemyMover enemy = Play.Enemy(1, 5, 0);
		Play.Run(1);
		Assert.Equal(5, master.life);
		Assert.Equal(-8f, Play.Link.transform.position.x, 1);
		Assert.Same(Play.Walker.graphic.GetComponent<linkAnimation>().greyLink, Play.Walker.graphic.GetComponent<Renderer>().material.mainTexture);
		// Back in contact, the enemy does no harm for 10 frames but does within 40, which puts the
		// safety window after a hit between those times.
		Play.Put(enemy.gameObject, -3, 0);
		Play.Run(10);
		Assert.Equal(5, master.life);
		Play.Run(30);
		Assert.Equal(4, master.life);
		Assert.Same(meter.life4, meter.GetComponent<GUITexture>().texture);
		// At life 1, a contact after the safety window kills: the camera goes grey, the meter
		// shows life0 and the enemy is destroyed.
		master.life = 1;
		Play.Run(31);
		Play.Put(enemy.gameObject, Play.Link.transform.position.x + 5, 0);
		Play.Run(2);
		Assert.True(Play.Walker.death);
		Assert.Equal(1, master.deaths);
		Assert.True(Play.Get<GrayscaleEffect>("Main Camera").enabled);
		Assert.Same(meter.life0, meter.GetComponent<GUITexture>().texture);
		Assert.True(enemy == null);
		Play.Run(180);
		Assert.Equal(6, master.life);
		Assert.Equal(0f, Play.Link.transform.position.x);
		Assert.False(Play.Get<GrayscaleEffect>("Main Camera").enabled);
	}

	[Fact]
	public void J7_ItemHeartAndTriforcePickups()
	{
		Master master = Play.New();
		Play.Run(1);
		Play.Put(Play.Link, 0, -135);
		Play.Run(2);
		Assert.True(Play.Walker.item);
		Assert.NotNull(GameObject.Find("SlashHint"));
		master.life = 5;
		Play.Put(Play.Link, 40, -20);
		Play.Run(2);
		Assert.Equal(6, master.life);
		Assert.Null(GameObject.Find("Heart"));
		Play.Run(125);
		Assert.True(master.sword);
		Assert.True(Play.Walker.swordOn);
		Assert.Null(GameObject.Find("Sword"));
		// The first triforce at (-160,-135) refills life from 2 to 6 and counts once; an enemy
		// placed there two frames later does not raise the count again.
		master.life = 2;
		Play.Put(Play.Link, -160, -135);
		Play.Run(2);
		Assert.Equal(1, master.triforceCount);
		Assert.Equal(6, master.life);
		Play.Enemy(1, -155, -135);
		Play.Run(2);
		Assert.Equal(1, master.triforceCount);
		Play.Run(185);
		Assert.True(master.triforce1);
		Assert.True(master.justGotTri1);
		Assert.Equal(2, master.level);
		Assert.Equal(0f, Play.Link.transform.position.z);
		// With two triforces held, the third at (0,-105) sets level 12 and leaves the credits as
		// the last level loaded.
		master.triforce2 = true;
		master.triforceCount = 2;
		Play.Load("OverWorld", 2);
		Play.Run(1);
		Play.Put(Play.Link, 0, -105);
		Play.Run(185);
		Assert.True(master.triforce3);
		Assert.Equal(12, master.level);
		Assert.EndsWith("Loaded level CreditsScreen" + Environment.NewLine, Play.Log.ToString());
	}

	[Fact]
	public void J8_StairsTeleportRefuseOnJustGotAndLoadAreas()
	{
		Master master = Play.New();
		Play.Run(1);
		// The stairs at (-35,45) take Link underground to z -170 within 60 frames, and the exit at
		// (0,-185) brings him back to (-35,35).
		Play.Put(Play.Link, -35, 45);
		Play.Run(1);
		Assert.Equal(1, Play.Walker.stairs);
		Play.Run(60);
		Assert.Equal(-170f, Play.Link.transform.position.z);
		Play.Put(Play.Link, 0, -185);
		Play.Run(10);
		Assert.Equal(-35f, Play.Link.transform.position.x);
		Assert.Equal(35f, Play.Link.transform.position.z);
		Play.Run(60);
		Assert.Equal(0, Play.Walker.stairs);
		// With justGotTri1 set, the same stairs give stairs 2 instead: Link stays at z 45 and the
		// flag is cleared.
		master.justGotTri1 = true;
		Play.Put(Play.Link, -35, 45);
		Play.Run(1);
		Assert.Equal(2, Play.Walker.stairs);
		Play.Run(70);
		Assert.Equal(45f, Play.Link.transform.position.z);
		Assert.False(master.justGotTri1);
		master.counter = 2;
		Play.Put(Play.Link, -60, -40);
		Play.Run(125);
		Assert.Equal(3, master.level);
		Assert.Equal(0, master.counter);
		Assert.Contains("Loaded level LostHills", Play.Log.ToString());
		Assert.NotNull(GameObject.Find("Max"));
	}

	[Fact]
	public void J9_CameraSnapsSlidesAndShowsTheUndergroundHint()
	{
		Play.New();
		Transform camera = GameObject.Find("Main Camera").transform;
		CameraFollow follow = camera.GetComponent<CameraFollow>();
		Play.Put(Play.Link, 150, 100);
		Play.Run(2);
		Assert.Equal(160f, camera.position.x);
		Assert.Equal(120f, camera.position.z);
		// A short move slides the camera instead of snapping it: 30 frames in, x lies near 80,
		// halfway from 160, and after 62 frames it is at 0.
		Play.Put(Play.Link, 0, 100);
		Play.Run(30);
		Assert.InRange(camera.position.x, 70f, 90f);
		Play.Run(32);
		Assert.Equal(0f, camera.position.x, 2);
		// Underground at z -150 the camera drops to z -120 and shows message1.
		Play.Put(Play.Link, 0, -150);
		Play.Run(2);
		Assert.Equal(-120f, camera.position.z);
		Assert.True(follow.message1.activeSelf);
		Play.Put(Play.Link, 0, 0);
		Play.Run(2);
		Assert.Equal(0f, camera.position.z);
		Assert.False(follow.message1.activeSelf);
	}

	[Fact]
	public void J10_HeldThingsStayGoneAndTriforce3WaitsForTheOthers()
	{
		Master master = Play.New();
		Play.Run(1);
		Assert.NotNull(GameObject.Find("Sword"));
		Assert.Null(GameObject.Find("Triforce 3"));
		// Held items are not placed again on reload; Triforce 3 is absent at first and appears
		// once the sword and the first two triforces are held.
		master.sword = master.triforce1 = master.triforce2 = true;
		Play.Load("OverWorld", 2);
		Play.Run(1);
		Assert.Null(GameObject.Find("Sword"));
		Assert.Null(GameObject.Find("Triforce 1"));
		Assert.Null(GameObject.Find("Triforce 2"));
		Assert.NotNull(GameObject.Find("Triforce 3"));
		master.triforce3 = true;
		Play.Load("OverWorld", 2);
		Play.Run(1);
		Assert.Null(GameObject.Find("Triforce 3"));
	}

	[Fact]
	public void J11_LostWoodsLoopsAndOpensTheSecret()
	{
		Master master = Play.New();
		// Going up at the top of the LostWoods first makes a copy at z -65; 99 frames later one
		// Player remains and the counter is 1.
		Play.Load("LostWoods", 6);
		Play.Run(1);
		Play.Put(Play.Link, 0, 58);
		Play.Run(1, "Vertical=1");
		Assert.Equal(2, Play.Count("Player"));
		Assert.Equal(-65f, GameObject.Find("Link(Clone)").transform.position.z, 0);
		Play.Run(99, "Vertical=1");
		Assert.Equal(1, Play.Count("Player"));
		Assert.Equal(1, master.counter);
		// A leg to the right resets the counter; up, left, down and left then bring it to 4, and
		// only the last leg opens Dungeon2-1.
		Play.Leg(78, 0, "Horizontal=1");
		Assert.Equal(0, master.counter);
		Play.Leg(0, 58, "Vertical=1");
		Play.Leg(-78, 0, "Horizontal=-1");
		Play.Leg(0, -58, "Vertical=-1");
		Assert.Null(GameObject.Find("Dungeon2-1"));
		Play.Leg(-78, 0, "Horizontal=-1");
		Assert.Equal(4, master.counter);
		Assert.NotNull(GameObject.Find("Dungeon2-1"));
		Assert.Null(GameObject.Find("SecretBush"));
		Play.Run(1, "l=1");
		Assert.EndsWith("Loaded level Lost Hills 2" + Environment.NewLine, Play.Log.ToString());
	}

	[Fact]
	public void J12_HintsFadeOnMoveAndSlash()
	{
		Play.SwordHeld();
		Assert.Null(GameObject.Find("SlashHint"));
		// Moving right alone keeps MoveHint; after a move left as well, it fades within 70 frames.
		Play.Run(1, "Horizontal=1");
		Play.Run(70);
		Assert.NotNull(GameObject.Find("MoveHint"));
		Play.Run(1, "Horizontal=-1");
		Play.Run(70);
		Assert.Null(GameObject.Find("MoveHint"));
		Play.New();
		Play.Run(1);
		Play.Put(Play.Link, 0, -135);
		Play.Run(130);
		Assert.NotNull(GameObject.Find("SlashHint"));
		Play.Run(1, "Attack=1");
		Play.Run(200);
		Assert.Null(GameObject.Find("SlashHint"));
	}

	[Fact]
	public void J12_CreditsTypeTheTextAndTheTiltHintFades()
	{
		Play.New();
		Play.Load("CreditsScreen", 12);
		GUIText text = Play.Get<GUIText>("Credits");
		Transform hero = GameObject.Find("Hero").transform;
		// xUnit's StartsWith takes the expected prefix first, so after 30 frames the typed text
		// must be a 1 to 5 character prefix of the full line.
		Play.Run(30, "RotateX=1");
		Assert.False(Cursor.visible);
		Assert.StartsWith(text.text, "Thanks for playing!");
		Assert.InRange(text.text.Length, 1, 5);
		Assert.NotEqual(0f, hero.rotation.y);
		Assert.NotNull(GameObject.Find("TiltHint"));
		// TiltHint stays after RotateX alone and fades only after a RotateY as well.
		Play.Run(40, "RotateY=1");
		Play.Run(70);
		Assert.Null(GameObject.Find("TiltHint"));
		Play.Run(240);
		Assert.Equal("Thanks for playing!", text.text);
	}
}
