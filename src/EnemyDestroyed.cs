/*
 * Waits half a second after Start, then destroys its own object. Before that, there is a
 * one-in-four chance it spawns heartDrop, turned 180 degrees about y, and calls the Master's
 * dropPlus.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class EnemyDestroyed : MonoBehaviour
{
	public object master;

	public float countdownTimer;

	public float totalTime;

	public GameObject heartDrop;

	public EnemyDestroyed()
	{
		totalTime = 0.5f;
	}

	public virtual void Start()
	{
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		countdownTimer = Time.time;
	}

	public virtual void Update()
	{
		if (!(Time.time - countdownTimer <= totalTime))
		{
			// Integer Range(0, 4) gives 0 to 3, so only a 0 leads to a drop.
			if (UnityEngine.Random.Range(0, 4) == 0)
			{
				Instantiate(heartDrop, transform.position, Quaternion.Euler(0f, 180f, 0f));
				UnityRuntimeServices.Invoke(master, "dropPlus", new object[0], typeof(MonoBehaviour));
			}
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
