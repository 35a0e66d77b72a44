using System;
using UnityEngine;

/// <summary>
/// The game state kept across scene loads: the level, life, the things held, the stairs flags, the
/// area counter and the tallies. The other scripts find it by the tag "Master".
/// </summary>
[Serializable]
public class Master : MonoBehaviour
{
	public int level;

	public int life;

	public bool sword;

	public bool triforce1;

	public bool triforce2;

	public bool triforce3;

	public int triforceCount;

	public bool justGotTri1;

	public bool justGotTri2;

	public bool justGotTri3;

	public bool justGotRoads;

	public int counter;

	public int kills;

	public int drops;

	public int slashes;

	public int deaths;

	public Master()
	{
		life = 6;
	}

	public virtual void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public virtual void counterPlus()
	{
		counter++;
	}

	public virtual void counterReset()
	{
		counter = 0;
	}

	public virtual void killPlus()
	{
		kills++;
	}

	public virtual void dropPlus()
	{
		drops++;
	}

	public virtual void slashPlus()
	{
		slashes++;
	}

	public virtual void deathPlus()
	{
		deaths++;
	}

	public virtual void lifePlus()
	{
		// Life never goes past the full 6.
		if (life < 6)
		{
			life++;
		}
	}

	public virtual void lifeMinus()
	{
		life--;
	}

	public virtual void lifeReset()
	{
		life = 6;
	}

	public virtual void swordGot()
	{
		sword = true;
	}

	public virtual void triforcePlus()
	{
		triforceCount++;
	}

	public virtual void triforce1Got()
	{
		triforce1 = true;
		justGotTri1 = true;
	}

	public virtual void triforce2Got()
	{
		triforce2 = true;
		justGotTri2 = true;
	}

	public virtual void triforce3Got()
	{
		triforce3 = true;
		justGotTri3 = true;
	}

	public virtual void roadsEntered()
	{
		justGotRoads = true;
	}
}
