/*
 * Fades the object out with iTween once a movement axis is pressed, at least startTime seconds
 * after Start, and then removes it.
 */
using UnityEngine;

[System.Serializable]
public class FadeOutOnMove : MonoBehaviour
{
	
	public float startTime = 1.0f;
	private float startTimer;
	public float delayTime;
	public float fadeInTime = 1.0f;
	public virtual void  Start (){
		startTimer = Time.time ;
	}
	public virtual void  Update (){
		// Waits startTime seconds from the hint's own start.
		if ((Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0) && !(Time.time <= startTimer + startTime))
			iTween.FadeTo ( this.gameObject , iTween.Hash ( "alpha" , 0  , "time" , fadeInTime , "delay" , delayTime , "onComplete" , "destroy" ) ) ;
	}
	/// <summary>
	/// Reached by name through the tween's onComplete, so renaming it leaves the faded object in
	/// place.
	/// </summary>
	public virtual void  destroy (){
		Destroy (this.gameObject);
	}
}
