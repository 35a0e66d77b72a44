/*
 * Places a spawn cloud at a random spot inside the area between the min and max markers, then
 * replaces it with one of five enemy prefabs after a delay. When the Master's level is 2, the
 * countdown starts only once the player is strictly inside that area. On any other level it starts
 * on the first Update. Near the end of the countdown the cloudEnd material is applied. When the
 * countdown runs out, a random prefab is spawned and given the same min and max through its
 * EnemyMover, and the cloud destroys itself.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class EnemyCreated : MonoBehaviour
{
	public bool hatching;

	public int enemyNumber;

	public float hatchTime;

	private float hatchDelay;

	private float totalTime;

	private float countdownTimer;

	public Material cloudEnd;

	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	public GameObject enemy4;

	public GameObject enemy5;

	public GameObject link;

	public GameObject max;

	public GameObject min;

	public int buffer;

	public object master;

	public EnemyCreated()
	{
		enemyNumber = 1;
		hatchTime = 0.25f;
		hatchDelay = 1f;
		buffer = 20;
	}

	public virtual void Start()
	{
		link = GameObject.FindWithTag("Player");
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		// A larger enemyNumber lengthens the wait. With the defaults, hatchTime 0.25 and
		// enemyNumber 1, totalTime is 0.5.
		totalTime = hatchTime * (enemyNumber + 1);
		// buffer keeps the spawn point that many units inside each edge of the area on both x and
		// z.
		float randomX = UnityEngine.Random.Range(min.transform.position.x + buffer, max.transform.position.x - buffer);
		Vector3 position = transform.position;
		position.x = randomX;
		transform.position = position;
		float randomZ = UnityEngine.Random.Range(min.transform.position.z + buffer, max.transform.position.z - buffer);
		position = transform.position;
		position.z = randomZ;
		transform.position = position;
	}

	public virtual void Update()
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(master, "level"), 2))
		{
			// The player must be strictly between the markers on both x and z. The hatching flag
			// stops the timer from restarting.
			if (!(link.transform.position.x >= max.transform.position.x))
			{
				if (!(link.transform.position.x <= min.transform.position.x))
				{
					if (!(link.transform.position.z >= max.transform.position.z))
					{
						if (!(link.transform.position.z <= min.transform.position.z) && !hatching)
						{
							countdownTimer = Time.time;
							hatching = true;
						}
					}
				}
			}
		}
		if (!RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(master, "level"), 2) && !hatching)
		{
			countdownTimer = Time.time;
			hatching = true;
		}
		// With the defaults, the material changes once more than 1.25 seconds have passed (0.5 -
		// 0.25 + 1). The enemy appears after more than 1.5 seconds (0.5 + 1).
		if (!(Time.time - countdownTimer <= totalTime - hatchTime + hatchDelay) && hatching)
		{
			GetComponent<Renderer>().material = cloudEnd;
			if (!(Time.time - countdownTimer <= totalTime + hatchDelay))
			{
				// Integer Range(0, 5) yields 0 to 4, one value per prefab, so each prefab is
				// equally likely.
				int enemyChoice = UnityEngine.Random.Range(0, 5);
				if (enemyChoice == 0)
				{
					GameObject newEnemy = Instantiate(enemy1, transform.position, Quaternion.identity);
					((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).max = max;
					((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).min = min;
					// Destroying the cloud right after spawning means it produces a single enemy.
					Destroy(gameObject);
				}
				else
				{
					if (enemyChoice == 1)
					{
						GameObject newEnemy = Instantiate(enemy2, transform.position, Quaternion.identity);
						((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).max = max;
						((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).min = min;
						Destroy(gameObject);
					}
					else
					{
						if (enemyChoice == 2)
						{
							GameObject newEnemy = Instantiate(enemy3, transform.position, Quaternion.identity);
							((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).max = max;
							((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).min = min;
							Destroy(gameObject);
						}
						else
						{
							if (enemyChoice == 3)
							{
								GameObject newEnemy = Instantiate(enemy4, transform.position, Quaternion.identity);
								((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).max = max;
								((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).min = min;
								Destroy(gameObject);
							}
							else
							{
								if (enemyChoice == 4)
								{
									GameObject newEnemy = Instantiate(enemy5, transform.position, Quaternion.identity);
									((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).max = max;
									((EnemyMover)newEnemy.GetComponent(typeof(EnemyMover))).min = min;
									Destroy(gameObject);
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
