// Stand-in for the iTween tweening library: MoveTo and FadeTo, each a component on its target
// that runs per frame over game time. Only linear easing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args = new Hashtable();
	string method;
	float added;
	float began = -1f;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to the given x, y and z over time; time 0 moves on its next update.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	/// <summary>Fades the renderers' alpha over time after delay, then calls onComplete by name.</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	static void Launch(GameObject target, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.added = Time.time;
		foreach (DictionaryEntry entry in args)
			tween.args[((string)entry.Key).ToLowerInvariant()] = entry.Value;
	}

	float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	/// <summary>Same method and keys, and the same values too when asked.</summary>
	bool Matches(iTween other, bool values)
	{
		if (other.method != method || other.args.Count != args.Count)
			return false;
		foreach (DictionaryEntry entry in args)
			if (!other.args.ContainsKey(entry.Key) || values && !Equals(other.args[entry.Key], entry.Value))
				return false;
		return true;
	}

	public void Update()
	{
		float time = Number("time", 1f);
		if (Time.time - added < Number("delay", 0f))
			return;
		if (began < 0f)
		{
			// On beginning it takes over from a running tween with the same keys, or gives way to
			// one with the same values.
			foreach (Component component in gameObject.components.ToArray())
				if (component is iTween older && older != this && older.began >= 0f && Matches(older, false))
				{
					if (Matches(older, true))
					{
						gameObject.components.Remove(this);
						return;
					}
					gameObject.components.Remove(older);
				}
			began = Time.time;
			from = transform.position;
			Renderer renderer = GetComponent<Renderer>();
			fromAlpha = renderer == null ? 1f : renderer.material.color.a;
		}
		float done = time > 0f ? Mathf.Lerp(0f, 1f, (Time.time - began) / time) : 1f;
		if (method == "move")
			transform.position = from + (new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z)) - from) * done;
		else
			Fade(gameObject, Mathf.Lerp(fromAlpha, Number("alpha", 0f), done));
		if (done < 1f)
			return;
		gameObject.components.Remove(this);
		if (args["oncomplete"] is string name)
			foreach (Component component in gameObject.components.ToArray())
				if (component is MonoBehaviour script)
					Engine.Send(script, name);
	}

	static void Fade(GameObject target, float alpha)
	{
		Renderer renderer = target.GetComponent<Renderer>();
		if (renderer != null)
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);
		foreach (Transform child in target.transform.children)
			Fade(child.gameObject, alpha);
	}
}
