/*
 * Moves the camera between fixed screen positions by following the Player-tagged object. On z,
 * above 60 the camera goes to 120, between -60 and 60 to 0, and below -60 to -120 (underground).
 * On x, above 80 it goes to 160, below -80 to -160, and otherwise to 0. The flags up/down and
 * left/middle/right record the current screen, so a move is issued only when the player enters a
 * new range. Start snaps into place, while Update mostly tweens over one second. Entering
 * underground shows a message chosen by column and by the Master's sword and triforce flags, and
 * leaving hides it.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CameraFollow : MonoBehaviour
{
	public GameObject link;

	public float timer;

	public bool up;

	public bool down;

	public bool left;

	public bool middle;

	public bool right;

	public bool underground;

	public GameObject message1;

	public GameObject message2;

	public GameObject message3;

	public GameObject message4;

	public object master;

	/// <summary>
	/// The camera starts out assumed at the lower middle screen, so Start issues no move when the
	/// player begins there.
	/// </summary>
	public CameraFollow()
	{
		down = true;
		middle = true;
	}

	public virtual void Start()
	{
		link = GameObject.FindWithTag("Player");
		// A zero tween time places the camera at once instead of animating the first framing.
		if (!(link.transform.position.z <= 60f) && !up)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("z", (object)120f);
			moveArgs.Add("time", (object)0.000000f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			down = false;
			up = true;
		}
		if (!(link.transform.position.z > 60f) && !down)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("z", (object)0f);
			moveArgs.Add("time", (object)0.000000f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			up = false;
			down = true;
		}
		if (!(link.transform.position.x <= 80f) && !right)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("x", (object)160f);
			moveArgs.Add("time", (object)0.000000f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			left = false;
			middle = false;
			right = true;
		}
		// The middle column is x within [-80, 80], and the nested tests exclude both side ranges.
		if (!(link.transform.position.x > 80f))
		{
			if (!(link.transform.position.x < -80f) && !middle)
			{
				Hash moveArgs = new Hash();
				moveArgs.Add("x", (object)0f);
				moveArgs.Add("time", (object)0.000000f);
				moveArgs.Add("easetype", (object)"linear");
				iTween.MoveTo(gameObject, moveArgs);
				left = false;
				middle = true;
				right = false;
			}
		}
		if (!(link.transform.position.x >= -80f) && !left)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("x", (object)(-160f));
			moveArgs.Add("time", (object)0.000000f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			left = true;
			middle = false;
			right = false;
		}
		// master is fetched at the end of Start, and Update reads it only when entering
		// underground.
		master = GameObject.FindWithTag("Master").GetComponent("Master");
	}

	public virtual void Update()
	{
		if (!(link.transform.position.z <= 60f) && !up)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("z", (object)120f);
			moveArgs.Add("time", (object)1f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			down = false;
			up = true;
		}
		if (!(link.transform.position.z > 60f))
		{
			// A z within [-60, 60] returns the camera to the lower row. Anything below -60 is left
			// to the underground branch.
			if (!(link.transform.position.z < -60f) && !down)
			{
				Hash moveArgs = new Hash();
				moveArgs.Add("z", (object)0f);
				moveArgs.Add("time", (object)1f);
				moveArgs.Add("easetype", (object)"linear");
				iTween.MoveTo(gameObject, moveArgs);
				up = false;
				down = true;
			}
		}
		// Underground snaps at once to z = -120, and the underground flag lets the messages show
		// once per visit. For example, a player in the middle column without the sword sees
		// message1.
		if (!(link.transform.position.z >= -60f) && !underground)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("z", (object)(-120f));
			moveArgs.Add("time", (object)0.000000f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			underground = true;
			if (left && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")))
			{
				message2.SetActive(true);
			}
			if (middle && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")))
			{
				message1.SetActive(true);
			}
			if (right && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")))
			{
				message3.SetActive(true);
			}
			// message4 needs triforce1, triforce2 and the sword, but not triforce3, and appears
			// only in the middle column.
			if (middle)
			{
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")))
				{
					if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")) && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce3")))
					{
						message4.SetActive(true);
					}
				}
			}
		}
		// On climbing back above z = -60, the camera snaps to whichever row flag is set. The
		// message for the current column is hidden whether or not it was shown.
		if (!(link.transform.position.z < -60f) && underground)
		{
			if (up)
			{
				Hash moveArgs = new Hash();
				moveArgs.Add("z", (object)120f);
				moveArgs.Add("time", (object)0.000000f);
				moveArgs.Add("easetype", (object)"linear");
				iTween.MoveTo(gameObject, moveArgs);
			}
			if (down)
			{
				Hash moveArgs = new Hash();
				moveArgs.Add("z", (object)0f);
				moveArgs.Add("time", (object)0.000000f);
				moveArgs.Add("easetype", (object)"linear");
				iTween.MoveTo(gameObject, moveArgs);
			}
			underground = false;
			if (left)
			{
				message2.SetActive(false);
			}
			if (middle)
			{
				message1.SetActive(false);
			}
			if (right)
			{
				message3.SetActive(false);
			}
			if (middle)
			{
				message4.SetActive(false);
			}
		}
		// Column moves take one second here, unlike the instant snaps in Start. Exactly one of
		// left, middle and right is set after each move.
		if (!(link.transform.position.x <= 80f) && !right)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("x", (object)160f);
			moveArgs.Add("time", (object)1f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			left = false;
			middle = false;
			right = true;
		}
		if (!(link.transform.position.x > 80f))
		{
			if (!(link.transform.position.x < -80f) && !middle)
			{
				Hash moveArgs = new Hash();
				moveArgs.Add("x", (object)0f);
				moveArgs.Add("time", (object)1f);
				moveArgs.Add("easetype", (object)"linear");
				iTween.MoveTo(gameObject, moveArgs);
				left = false;
				middle = true;
				right = false;
			}
		}
		if (!(link.transform.position.x >= -80f) && !left)
		{
			Hash moveArgs = new Hash();
			moveArgs.Add("x", (object)(-160f));
			moveArgs.Add("time", (object)1f);
			moveArgs.Add("easetype", (object)"linear");
			iTween.MoveTo(gameObject, moveArgs);
			left = true;
			middle = false;
			right = false;
		}
	}

	public virtual void Main()
	{
	}
}
