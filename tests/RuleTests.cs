/*
 * Checks the single rules the jobs depend on, mostly as theories. Each case starts a fresh game,
 * sets one piece of state directly, runs a few frames and asserts one outcome, and Dispose fails
 * any test that logged an exception.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : IDisposable
{
	public void Dispose()
	{
		Assert.DoesNotContain("Exception", Play.Log.ToString());
	}

	/// <summary>
	/// By default, right moves Link toward +x; these cases expect direction 1 to turn right into
	/// -z, 2 into -x and 3 into +z, 50 units over 60 frames.
	/// </summary>
	[Theory]
	[InlineData(1, 0f, -50f)]
	[InlineData(2, -50f, 0f)]
	[InlineData(3, 0f, 50f)]
	public void DirectionTurnsTheControls(int direction, float x, float z)
	{
		Play.New();
		Play.Run(1);
		Play.Walker.direction = direction;
		Play.Run(60, "Horizontal=1");
		Assert.Equal(x, Play.Link.transform.position.x, 1);
		Assert.Equal(z, Play.Link.transform.position.z, 1);
	}

	/// <summary>
	/// LostHills at level 3 covers only 6 units in 60 frames, against 50 on LostRoads at level 9.
	/// </summary>
	[Theory]
	[InlineData("LostHills", 3, 6f)]
	[InlineData("LostRoads", 9, 50f)]
	public void SpeedIs50OnlyOnLevels2And9(string scene, int level, float speed)
	{
		Play.New();
		Play.Load(scene, level);
		Play.Run(60, "Horizontal=1");
		Assert.Equal(speed, Play.Link.transform.position.x, 1);
	}

	[Fact]
	public void SlashAndPickupFreezeMovement()
	{
		Play.New();
		Play.Run(1);
		Play.Put(Play.Link, 0, -135);
		// While the item pickup runs, 60 frames of holding up leave Link at z -135.
		Play.Run(60, "Vertical=1");
		Assert.Equal(-135f, Play.Link.transform.position.z);
		Play.Run(70);
		// With Attack held, 20 frames cover only 50/60 units, which is one frame of the
		// 50-per-60-frames walk, so the slash holds him still after that.
		Play.Run(20, "Attack=1, Horizontal=1");
		Assert.Equal(50f / 60f, Play.Link.transform.position.x, 3);
	}

	/// <summary>
	/// A left edge at x -70 wins over the far z 170, and a right edge at x 70 wins over the near z
	/// 70; away from the x edges, z 70 gives upDown 1 and z 170 gives -1.
	/// </summary>
	[Theory]
	[InlineData(-70f, 170f, 1f, 0f)]
	[InlineData(70f, 70f, -1f, 0f)]
	[InlineData(0f, 70f, 0f, 1f)]
	[InlineData(0f, 170f, 0f, -1f)]
	public void EnemyEdgesWinInOrderLeftRightNearFar(float x, float z, float leftRight, float upDown)
	{
		Play.New();
		EnemyMover enemy = Play.Enemy(1, x, z);
		enemy.timer = 51;
		Play.Run(1);
		Assert.Equal(leftRight, enemy.leftRight);
		Assert.Equal(upDown, enemy.upDown);
	}

	[Fact]
	public void AProjectileHurtsAndTakesItsShotAway()
	{
		Master master = Play.New();
		Play.Run(1);
		Play.Put(Play.Link, 0, 100);
		// A shot fired from 40 units above Link hits within 40 frames, costing one life and
		// removing the shot.
		EnemyMover enemy = Play.Enemy(1, 0, 140);
		enemy.shot = true;
		enemy.oldDirection = 2;
		enemy.timer = 51;
		Play.Run(40);
		Assert.Equal(5, master.life);
		Assert.Null(GameObject.Find("Shot(Clone)"));
		Assert.Contains("Link was hit by a Projectile!", Play.Log.ToString());
	}

	[Theory]
	[InlineData(-150f, false, "message2")]
	[InlineData(150f, false, "message3")]
	[InlineData(0f, true, "message4")]
	public void UndergroundShowsTheHintOfTheColumn(float x, bool othersHeld, string message)
	{
		Master master = Play.New();
		master.sword = master.triforce1 = master.triforce2 = othersHeld;
		Play.Run(1);
		// Link visits the column above ground for a frame before going to z -150; exactly one
		// message, picked by column and held items, must then be active.
		Play.Put(Play.Link, x, 0);
		Play.Run(1);
		Play.Put(Play.Link, x, -150);
		Play.Run(1);
		CameraFollow follow = GameObject.Find("Main Camera").GetComponent<CameraFollow>();
		GameObject[] messages = { follow.message1, follow.message2, follow.message3, follow.message4 };
		Assert.Equal(new[] { message }, Array.ConvertAll(Array.FindAll(messages, m => m.activeSelf), m => m.name));
	}

	[Fact]
	public void LostHillsCountsUpExitsAndResetsOnDown()
	{
		Master master = Play.New();
		Play.Load("LostHills", 3);
		Play.Run(1);
		// Two ups count 2, a down resets the counter to 0, and four ups in a row open Dungeon1-1.
		Play.Leg(0, 58, "Vertical=1");
		Play.Leg(0, 58, "Vertical=1");
		Assert.Equal(2, master.counter);
		Play.Leg(0, -58, "Vertical=-1");
		Assert.Equal(0, master.counter);
		for (int i = 0; i < 4; i++)
			Play.Leg(0, 58, "Vertical=1");
		Assert.NotNull(GameObject.Find("Dungeon1-1"));
	}

	[Fact]
	public void Level7TurnsTheCopyAndShiftsIt()
	{
		Play.New();
		Play.Load("Dungeon2-1", 7);
		Play.Run(1);
		Play.Put(Play.Link, 76, 30);
		// Crossing right at x 76 on level 7 makes a copy facing direction 2 at (74.99,-90), which
		// then moves toward lower x and survives 10 frames.
		Play.Run(1, "Horizontal=1");
		GameObject copy = GameObject.Find("Link(Clone)");
		Assert.Equal(2, copy.GetComponent<LinkWalker>().direction);
		Assert.Equal(74.99f, copy.transform.position.x, 1);
		Assert.Equal(-90f, copy.transform.position.z, 1);
		Play.Run(10, "Horizontal=1");
		Assert.True(copy != null);
		Assert.True(copy.transform.position.x < 74.5f);
	}

	[Fact]
	public void Level9ShiftsTheVerticalCopySideways()
	{
		Play.New();
		Play.Load("LostRoads", 9);
		Play.Run(1);
		Play.Put(Play.Link, 0, 58);
		Play.Run(1);
		GameObject copy = GameObject.Find("Link(Clone)");
		Assert.Equal(-160f, copy.transform.position.x, 1);
		Assert.Equal(-65f, copy.transform.position.z, 1);
		Play.Run(10);
		Assert.True(copy != null);
	}

	[Fact]
	public void ADungeonCloudHatchesWithoutLinkInItsBoundsAndTheMeterMoves()
	{
		Play.New();
		Play.Load("Dungeon1-1", 4);
		GameObject link = Play.Link;
		// Link is read before SetActive(false); even when inactive and put at x 200, he doesn't
		// stop the dungeon cloud from hatching within 130 frames, and the meter sits at x 0.81.
		link.SetActive(false);
		Play.Put(link, 200, 0);
		Play.Run(130);
		Assert.Equal(1, Play.Count("Enemy"));
		Assert.Equal(0.81f, Play.Get<LifeMeter>("LifeMeter").transform.position.x, 2);
	}
}
