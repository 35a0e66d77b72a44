using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the example does: its start, its scenes and input lines.</summary>
static class Play
{
	public static StringWriter Log;

	public static Master New()
	{
		Log = new StringWriter();
		Console.SetOut(Log);
		return Scenes.Start();
	}

	/// <summary>Frames with input held, as one line of an input script.</summary>
	public static void Run(int frames, string input = "") => Scenes.Play(frames + " " + input);

	/// <summary>Loads the scene at the given level, as the stairs do.</summary>
	public static void Load(string scene, int level)
	{
		Master.level = level;
		Application.LoadLevel(scene);
		Run(1);
	}

	public static Master Master => (Master)GameObject.FindWithTag("Master").GetComponent(typeof(Master));

	public static GameObject Link => GameObject.FindWithTag("Player");

	public static LinkWalker Walker => Link.GetComponent<LinkWalker>();

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static int Count(string tag) => Engine.Roots().FindAll(o => o.tag == tag).Count;

	public static void Put(GameObject o, float x, float z)
	{
		o.transform.position = new Vector3(x, 5f, z);
	}

	/// <summary>A new game whose Link holds the sword.</summary>
	public static Master SwordHeld()
	{
		Master master = New();
		master.sword = true;
		Load("OverWorld", 2);
		Run(1);
		return master;
	}

	/// <summary>One of the OverWorld cloud's enemies (1 plain, 5 armoured), standing still where put.</summary>
	public static EnemyMover Enemy(int number, float x, float z)
	{
		EnemyCreated cloud = Get<EnemyCreated>("Cloud");
		var enemy = (GameObject)UnityEngine.Object.Instantiate(number == 5 ? cloud.enemy5 : cloud.enemy1, new Vector3(x, 5f, z), Quaternion.identity);
		EnemyMover mover = enemy.GetComponent<EnemyMover>();
		mover.max = cloud.max;
		mover.min = cloud.min;
		mover.timer = -100000;
		return mover;
	}

	/// <summary>Puts the Link of a looping area inside for a frame, then near an edge, and walks it out.</summary>
	public static void Leg(float x, float z, string input)
	{
		Put(Link, 0, 0);
		Run(1);
		Put(Link, x, z);
		Run(100, input);
	}
}
