/*
 * Removes its own object at Start, depending on which of its flags are set and what the Master
 * component records. zero is tied to sword, one to triforce1, two to triforce2 and three to
 * triforce3.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DestroyObjects : MonoBehaviour
{
	public object master;

	public bool zero;

	public bool one;

	public bool two;

	public bool three;

	public DestroyObjects()
	{
	}

	public virtual void Start()
	{
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")) && zero)
		{
			Destroy(gameObject);
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")) && one)
		{
			Destroy(gameObject);
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")) && two)
		{
			Destroy(gameObject);
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce3")) && three)
		{
			Destroy(gameObject);
		}
		// A three-flagged object is also removed unless both triforce1 and triforce2 are held. So
		// it survives only when both pieces are held and triforce3 is not.
		if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")) || !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")))
		{
			if (three)
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
