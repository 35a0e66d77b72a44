/*
 * Fades the object to alpha 0.25 once it starts. While the Attack axis is nonzero it starts a fade
 * to 0, and iTween's onComplete then calls destroy by name on this object.
 */
using UnityEngine;

[System.Serializable]
public class FadeOutOnSlash : MonoBehaviour
{
	
	public float fadeInTime = 2.0f;
	public float fadeOutTime = 2.0f;
	public float delayInTime = 1.0f;
	public float delayOutTime = 1.0f;
	public virtual void  Start (){
		iTween.FadeTo ( this.gameObject , iTween.Hash ( "alpha" , 0.25f  , "time" , fadeInTime, "delay" , delayInTime ) ) ;
	}
	public virtual void  Update (){
		if ((Input.GetAxis("Attack") != 0))
			iTween.FadeTo ( this.gameObject , iTween.Hash ( "alpha" , 0 , "time" , fadeOutTime, "delay" , delayOutTime, "onComplete" , "destroy" ) ) ;
	}
	public virtual void  destroy (){
		Destroy (this.gameObject);
	}
}
