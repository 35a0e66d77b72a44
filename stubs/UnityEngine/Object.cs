// Stand-in for the engine's (Unity's) object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone => destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.Gone;

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => Alive(o);

		public override bool Equals(object o) => ReferenceEquals(this, o);

		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Unlike Unity, which also clones a component's GameObject and returns the copy's
			// component, this stub casts the original to GameObject, so passing a component throws
			// InvalidCastException.
			return (T)(Object)Engine.Instantiate((GameObject)(Object)original, position, rotation);
		}

		/// <summary>Destroys at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroying.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		/// <summary>An object runs only when it and all its parents are active.</summary>
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active { get => activeSelf; set => SetActive(value); }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Engine.Running().Find(o => o.name == name);

		public static GameObject FindWithTag(string tag) => Engine.Running().Find(o => o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Gone => destroyed || gameObject.Gone;

		public Transform transform => gameObject.transform;

		public new string name => gameObject.name;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the local position.</summary>
		public Transform parent
		{
			get => parentTransform;
			// Unity's parent setter keeps the world position; this one only relinks the children
			// lists and leaves localPosition as it was.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		internal Transform root => parent == null ? this : parent.root;

		public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

		public Vector3 position
		{
			// Parent scale is ignored here, unlike Unity, where each parent's localScale also
			// scales the local position.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Quaternion turn = parent.rotation;
				localPosition = new Quaternion(-turn.x, -turn.y, -turn.z, turn.w) * (value - parent.position);
			}
		}

		/// <summary>Turns by euler angles in degrees about the object's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}
}
