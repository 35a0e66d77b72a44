// The start: does the engine's part. Makes the Master, loads the OverWorld, plays an input script
// (the file named by the first argument, else standard input), then prints what is left, a GUIText
// with its text.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Master master = Scenes.Start();
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		for (string line; (line = input.ReadLine()) != null;)
			Scenes.Play(line);
		foreach (GameObject o in Engine.Roots())
		{
			GUIText text = o.GetComponent<GUIText>();
			Console.WriteLine(o.name + " " + o.transform.position + (text ? " \"" + text.text + "\"" : ""));
		}
		foreach (FieldInfo field in typeof(Master).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			Console.WriteLine("Master." + field.Name + " = " + field.GetValue(master));
	}
}
