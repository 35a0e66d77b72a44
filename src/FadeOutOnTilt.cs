/*
 * Ignores input for startTime seconds after Start. After that, any nonzero rotate or mouse axis
 * fades the object to alpha 0 over fadeInTime after delayTime, and onComplete then calls destroy.
 */
using UnityEngine;

[System.Serializable]
public class FadeOutOnTilt : MonoBehaviour
{
	
	public float startTime = 1.0f;
	private float startTimer;
	public float delayTime;
	public float fadeInTime = 1.0f;
	public virtual void  Start (){
		startTimer = Time.time ;
	}
	public virtual void  Update (){
		if ((Input.GetAxis("RotateX") != 0 || Input.GetAxis("RotateY") != 0 || Input.GetAxis("Mouse X") != 0    || Input.GetAxis("Mouse Y") != 0)	&& !(Time.time <= startTimer + startTime))
			iTween.FadeTo ( this.gameObject , iTween.Hash ( "alpha" , 0  , "time" , fadeInTime , "delay" , delayTime , "onComplete" , "destroy" ) ) ;
	}
	public virtual void  destroy (){
		Destroy (this.gameObject);
	}
} 
