/*
 * Slides the local x from start to end over speed seconds from Start. Because Lerp clamps its
 * factor, x reaches end exactly, which the equality test relies on.
 */
using UnityEngine;

[System.Serializable]
public class LerpOff : MonoBehaviour
{

	public float start = 0.0f;
	public float end;
	public float timer;
	public float speed;
	public bool remove = false;

	public virtual void  Start (){
		timer = Time.time;
    
	}
	public virtual void  Update (){
		
		float x = Mathf.Lerp (start, end, (Time.time - timer) / speed);
		transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		
		
		if(transform.localPosition.x == end && remove)
			Destroy ( this.gameObject ) ;
		
	}
} 
