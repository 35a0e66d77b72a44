/*
 * Hides the mouse cursor and spins the object each frame from the RotateX and RotateY input axes,
 * scaled by speed and frame time.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CharacterRotate : MonoBehaviour
{
	public float speed;

	public CharacterRotate()
	{
		speed = 1f;
	}

	public virtual void Start()
	{
		Cursor.visible = false;
	}

	public virtual void Update()
	{
		transform.Rotate((new Vector3(0f, Input.GetAxis("RotateX"), Input.GetAxis("RotateY")) * Time.deltaTime) * speed);
	}

	public virtual void Main()
	{
	}
}
