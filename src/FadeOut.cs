/*
 * On wake, snaps the object's alpha to 0 with a zero-length tween, then fades it to fully opaque
 * over fadeInTime after delayInTime seconds.
 */
using UnityEngine;

[System.Serializable]
public class FadeOut : MonoBehaviour
{
	
	public float fadeInTime = 1.0f;
	public float delayInTime = 1.0f;
	public virtual void  Awake (){
		
		iTween.FadeTo ( this.gameObject , iTween.Hash ( "alpha" , 0 , "time" , 0 , "delay" , 0 ) ) ;
		
		iTween.FadeTo ( this.gameObject , iTween.Hash ( "alpha" , 1f  , "time" , fadeInTime, "delay", delayInTime ) ) ;
	}
	public virtual void  destroy (){
		Destroy (this.gameObject);
	}
} 
