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

	/// extends MonoBehaviour
	public AutoTyper()
	{
		letterPause = 0.200000f;
	}

	public virtual void Start()
	{
		// Typing runs as a coroutine so each letter can wait without blocking the frame.
		StartCoroutine(TypeText());
	}

	public virtual System.Collections.IEnumerator TypeText()
	{
		int i = 0;
		// An empty message gives zero letters and the loop ends at once; a null message throws
		// here.
		char[] letters = typedMessage.ToCharArray();
		int letterCount = ((Array)letters).Length;
		while (i < letterCount)
		{
			((Component)this).GetComponent<GUIText>().text = RuntimeServices.op_Addition(((Component)this).GetComponent<GUIText>().text, (object)letters[i]);
			if ((((UnityEngine.Object)textSound) != null))
			{
				((Component)this).GetComponent<AudioSource>().PlayOneShot(textSound);
			}
			// With the default pause of 0.2 seconds, a 10-letter message takes about 2 seconds to
			// finish.
			yield return (object)new WaitForSeconds(letterPause);
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
