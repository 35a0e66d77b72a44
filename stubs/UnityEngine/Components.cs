// Stand-in for the engine's (Unity's) components and services that the scripts call: physics
// (CharacterController, Collider), rendering (Renderer, Material, textures, GUI elements), sound
// (AudioSource, AudioClip; no sound device here), Input, Time, Debug, Screen, Cursor and
// Application.LoadLevel.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A trigger box of side size on the x/z plane.</summary>
	public class Collider : Component
	{
		public float size = 10f;
	}

	public enum CollisionFlags
	{
		None = 0,
		Below = 4
	}

	public class CharacterController : Component
	{
		public Vector3 velocity { get; private set; }

		/// <summary>The flat ground holds y: only x and z are applied.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 flat = new Vector3(motion.x, 0f, motion.z);
			transform.position = transform.position + flat;
			velocity = flat * (1f / Time.deltaTime);
			return motion.y < 0f ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}

		/// <summary>The scripts only set the main texture's offset and scale.</summary>
		public void SetTextureOffset(string name, Vector2 value)
		{
			mainTextureOffset = value;
		}

		public void SetTextureScale(string name, Vector2 value)
		{
			mainTextureScale = value;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public bool enabled = true;
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		/// <summary>There is no sound device here: nothing is heard.</summary>
		public void PlayOneShot(AudioClip clip)
		{
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public static class Input
	{
		static Dictionary<string, float> now = new Dictionary<string, float>();
		static Dictionary<string, float> before = now;

		internal static void Set(Dictionary<string, float> held)
		{
			before = now;
			now = held;
		}

		/// <summary>The value the host holds this frame, 0 if none.</summary>
		public static float GetAxis(string axisName) => now.TryGetValue(axisName, out float value) ? value : 0f;

		/// <summary>True on the first frame the button turns non-zero.</summary>
		public static bool GetButtonDown(string buttonName) => GetAxis(buttonName) != 0f && !(before.TryGetValue(buttonName, out float value) && value != 0f);

		public static bool GetKey(string name) => GetAxis(name) != 0f;
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime => 1f / 60f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int width => 1280;

		public static int height => 720;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Application
	{
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.loading = name;
		}
	}
}
