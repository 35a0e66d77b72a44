// Stand-in for the engine's (Unity's) player loop, driven by the host: each Frame runs the
// scripts' messages, pairs the trigger boxes, resumes coroutines, destroys objects and loads
// scenes through the host's Builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resume;
			public int frame;
		}

		/// <summary>Builds the scene of the given name; set by the host.</summary>
		public static Action<string> Builder;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static string loading;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static bool building;
		static int frame;

		/// <summary>Forgets every object and starts the clock, input and random numbers anew.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroying.Clear();
			routines.Clear();
			touching.Clear();
			loading = null;
			frame = 0;
			Time.time = 0f;
			Input.Set(new Dictionary<string, float>());
			Random.Seed();
			Cursor.visible = true;
		}

		internal static List<GameObject> Running() => objects.FindAll(o => !o.destroyed && o.activeInHierarchy);

		/// <summary>The running objects that have no parent.</summary>
		public static List<GameObject> Roots() => Running().FindAll(o => o.transform.parent == null);

		/// <summary>One frame of 1/60 s with the given axes, buttons and keys held.</summary>
		public static void Frame(Dictionary<string, float> input)
		{
			Input.Set(input);
			Time.time = ++frame / 60f;
			foreach (MonoBehaviour script in Scripts())
				Call(script, "FixedUpdate");
			Triggers();
			foreach (MonoBehaviour script in Scripts())
				Call(script, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.owner.Gone || routine.frame < frame && Time.time >= routine.resume - 0.0001f && !Step(routine))
					routines.Remove(routine);
			foreach (Object o in destroying.ToArray())
				if (o is GameObject gameObject)
					Remove(gameObject);
			destroying.Clear();
			if (loading != null)
				Load();
		}

		static void Load()
		{
			string name = loading;
			loading = null;
			foreach (GameObject o in objects.ToArray())
				if (!o.transform.root.gameObject.kept)
					Remove(o);
			touching.Clear();
			routines.RemoveAll(r => r.owner.Gone);
			Console.WriteLine("Loaded level " + name);
			building = true;
			Builder(name);
			building = false;
			foreach (GameObject o in Roots())
				Wake(o);
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children)
				Remove(child.gameObject);
		}

		static List<MonoBehaviour> Scripts()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject o in Running())
				foreach (Component component in o.components)
					if (component is MonoBehaviour script)
						scripts.Add(script);
			return scripts;
		}

		/// <summary>Awake, once, for the scripts of a running object and its children.</summary>
		internal static void Wake(GameObject gameObject)
		{
			if (building)
				return;
			foreach (Component component in gameObject.components.ToArray())
				if (component is MonoBehaviour script && !script.awoken && !gameObject.destroyed && gameObject.activeInHierarchy)
				{
					script.awoken = true;
					Send(script, "Awake");
				}
			foreach (Transform child in gameObject.transform.children.ToArray())
				Wake(child.gameObject);
		}

		/// <summary>Start before a running script's first message, then the message.</summary>
		static void Call(MonoBehaviour script, string message, params object[] args)
		{
			if (!script.enabled || script.Gone || !script.gameObject.activeInHierarchy || !script.gameObject.components.Contains(script))
				return;
			if (!script.started)
			{
				script.started = true;
				Send(script, "Start");
			}
			Send(script, message, args);
		}

		/// <summary>Calls the script's method of that name, if it has one; an IEnumerator it returns runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Array.ConvertAll(args, a => a.GetType()), null);
			if (method == null)
				return;
			try
			{
				if (method.Invoke(script, args) is IEnumerator routine)
					StartCoroutine(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		/// <summary>Runs to the next yield: WaitForSeconds resumes after that game time, anything else on the next frame.</summary>
		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return false;
			}
			routine.frame = frame;
			routine.resume = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
			return true;
		}

		/// <summary>Every running collider is a box on the x/z plane; an object and its own children are not paired.</summary>
		static void Triggers()
		{
			var colliders = new List<Collider>();
			foreach (GameObject o in Running())
				foreach (Component component in o.components)
					if (component is Collider collider)
						colliders.Add(collider);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Vector3 gap = a.transform.position - b.transform.position;
					float reach = (a.size + b.size) / 2f;
					if (a.transform.root != b.transform.root && Math.Abs(gap.x) < reach && Math.Abs(gap.z) < reach)
						now.Add((a, b));
				}
			foreach (var pair in now)
				Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching)
				if (!now.Contains(pair))
					Touch(pair, "OnTriggerExit");
			touching = now;
		}

		static void Touch((Collider a, Collider b) pair, string message)
		{
			foreach (Component component in pair.a.gameObject.components.ToArray())
				if (component is MonoBehaviour script)
					Call(script, message, pair.b);
			foreach (Component component in pair.b.gameObject.components.ToArray())
				if (component is MonoBehaviour script)
					Call(script, message, pair.a);
		}

		/// <summary>Copies the object with its children and components; references into the copy point at the copy.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var twins = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, twins);
			foreach (Object twin in twins.Values)
				foreach (FieldInfo field in Fields(twin))
					if (field.GetValue(twin) is Object o && twins.TryGetValue(o, out Object inCopy))
						field.SetValue(twin, inCopy);
			copy.name += "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> twins)
		{
			var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			twins[original] = copy;
			foreach (Component component in original.components)
			{
				Component twin = component is Transform ? copy.transform : (Component)Activator.CreateInstance(component.GetType(), true);
				foreach (FieldInfo field in Fields(component))
					field.SetValue(twin, field.GetValue(component));
				twin.gameObject = copy;
				if (twin != copy.transform)
					copy.components.Add(twin);
				twins[component] = twin;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, twins).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>The fields a copy takes: the public ones, as the engine copies serialized fields.</summary>
		static FieldInfo[] Fields(object o) => o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
	}
}
