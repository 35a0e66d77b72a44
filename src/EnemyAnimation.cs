/*
 * Animates an enemy sprite sheet from the velocity of the assigned enemy's CharacterController. It
 * flashes the sprite while that enemy's EnemyMover reports swordHit. Update picks a sheet row by
 * movement direction, and SetSpriteAnimation shifts the texture offset and scale so one cell
 * shows. While hurt, the hurt texture is used with a random emission tint each frame. Once the hit
 * ends, the normal texture and a grey emission are restored.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class EnemyAnimation : MonoBehaviour
{
	public int rowCount;

	public int rowNumber;

	public int colNumber;

	public int totalCells;

	public int fps;

	public Vector2 offset;

	public int enemyTurn;

	public object enemySpeed;

	public GameObject enemy;

	public bool hurtAnim;

	public bool hurting;

	public Texture normalEnemy;

	public Texture hurtEnemy;

	public EnemyAnimation()
	{
		rowCount = 4;
	}

	public virtual void Update()
	{
		hurtAnim = ((EnemyMover)enemy.GetComponent(typeof(EnemyMover))).swordHit;
		enemySpeed = ((CharacterController)enemy.GetComponent(typeof(CharacterController))).velocity;
		// Movement along z takes priority over x: negative z uses row 0, positive z row 2,
		// negative x row 1 and positive x row 3.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(enemySpeed, "z"), 0)))
		{
			SetSpriteAnimation(2, 4, 0, 0, 2, fps);
			enemyTurn = 0;
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(enemySpeed, "z"), 0)))
		{
			SetSpriteAnimation(2, 4, 2, 0, 2, fps);
			enemyTurn = 2;
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(enemySpeed, "x"), 0)))
		{
			SetSpriteAnimation(2, 4, 1, 0, 2, fps);
			enemyTurn = 1;
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(enemySpeed, "x"), 0)))
		{
			SetSpriteAnimation(2, 4, 3, 0, 2, fps);
			enemyTurn = 3;
		}
		else
		{
			// Standing still reuses the row of the last direction, so the enemy keeps facing it.
			SetSpriteAnimation(2, 4, enemyTurn, 0, 2, fps);
		}
		if (hurtAnim)
		{
			GetComponent<Renderer>().material.mainTexture = hurtEnemy;
			// Integer Range(0, 3) returns 0, 1 or 2. The result picks which colour channel is
			// fixed at 0.5, and the other two are random in [0, 0.5].
			int colorChoice = UnityEngine.Random.Range(0, 3);
			if (colorChoice == 0)
			{
				GetComponent<Renderer>().material.SetColor("_Emission", new Color(0.5f, UnityEngine.Random.Range(0f, 0.5f), UnityEngine.Random.Range(0f, 0.5f), 1f));
			}
			else
			{
				if (colorChoice == 1)
				{
					GetComponent<Renderer>().material.SetColor("_Emission", new Color(UnityEngine.Random.Range(0f, 0.5f), 0.5f, UnityEngine.Random.Range(0f, 0.5f), 1f));
				}
				else
				{
					GetComponent<Renderer>().material.SetColor("_Emission", new Color(UnityEngine.Random.Range(0f, 0.5f), UnityEngine.Random.Range(0f, 0.5f), 0.5f, 1f));
				}
			}
			hurting = true;
		}
		// hurting makes this restore run only once, on the first frame after the hit ends.
		if (!hurtAnim && hurting)
		{
			GetComponent<Renderer>().material.mainTexture = normalEnemy;
			GetComponent<Renderer>().material.SetColor("_Emission", new Color(0.5f, 0.5f, 0.5f, 1f));
			hurting = false;
		}
	}

	public virtual void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		// The parameters hide the fields of the same names. Example with Update's values (2
		// columns, 4 rows, 2 cells) and fps 6 at time 1.2: frame 7 mod 2 = 1 gives column 1, row
		// 0, and a cell size of (0.5, 0.25). With rowNumber 2 the offset is (0.5, 1 - 0.25 - 0.5)
		// = (0.5, 0.25), since rows count from the top of the texture.
		int frameIndex = (int)(Time.time * fps);
		frameIndex %= totalCells;
		Vector2 cellSize = new Vector2(1f / colCount, 1f / rowCount);
		int column = frameIndex % colCount;
		int row = frameIndex / colCount;
		offset = new Vector2((column + colNumber) * cellSize.x, 1f - cellSize.y - (row + rowNumber) * cellSize.y);
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", cellSize);
	}

	public virtual void Main()
	{
	}
}
