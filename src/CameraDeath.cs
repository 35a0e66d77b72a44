using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CameraDeath : MonoBehaviour
{
	public object gray;

	public object master;

	public bool isDead;

	public CameraDeath()
	{
	}

	public virtual void Start()
	{
		// The Master is found by its tag, as the other scripts do; the gray effect is on this camera.
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		gray = GetComponent("GrayscaleEffect");
	}

	public virtual void Update()
	{
		// Checked every frame; once life is 0 the gray effect stays on, since nothing here turns
		// it off again.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(master, "life"), 0))
		{
			RuntimeServices.SetProperty(gray, "enabled", true);
		}
	}

	public virtual void Main()
	{
	}
}
