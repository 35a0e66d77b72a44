/*
 * Types typedMessage into the attached GUIText one character at a time, from a coroutine started
 * in Start. Each letter plays textSound when one is set, then waits letterPause seconds.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class AutoTyper : MonoBehaviour
{
	public float letterPause;

	public AudioClip textSound;

	public string typedMessage;

	public AutoTyper()
	{
		// The default is 0.2 seconds per letter, so a 10-letter message takes about 2 seconds.
		letterPause = 0.2f;
	}

	public virtual void Start()
	{
		StartCoroutine(TypeText());
	}

	public virtual System.Collections.IEnumerator TypeText()
	{
		int i = 0;
		char[] letters = typedMessage.ToCharArray();
		int letterCount = letters.Length;
		while (i < letterCount)
		{
			// Each letter is appended to the existing text rather than replacing it, so any text
			// already present stays in front.
			GetComponent<GUIText>().text = RuntimeServices.op_Addition(GetComponent<GUIText>().text, letters[i]);
			if (textSound != null)
			{
				GetComponent<AudioSource>().PlayOneShot(textSound);
			}
			yield return new WaitForSeconds(letterPause);
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
