/*
 * Deactivates its own game object as soon as Awake runs, so it starts hidden.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class AutoDisable : MonoBehaviour
{
	public AutoDisable()
	{
	}

	public virtual void Awake()
	{
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
