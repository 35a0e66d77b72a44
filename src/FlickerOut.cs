/*
 * While the tagged player's LinkWalker reports item, shows tutorial, hides message and toggles
 * this renderer every physics step: hidden on odd counts, visible on even ones.
 */
using UnityEngine;

[System.Serializable]
public class FlickerOut : MonoBehaviour
{
	
	public float flickerTime = 0.1f;
	public bool flickerStart;
	public GameObject tutorial;
	public GameObject message;
	public GameObject link;
	private int counter;
	public virtual void  Start (){
		link = GameObject.FindWithTag ("Player");
	}
	public virtual void  FixedUpdate (){
		
		if (((LinkWalker)link.GetComponent(typeof(LinkWalker))).item) {
			
			if (tutorial)
				tutorial.active = true;
				
			if (message)
				message.active = false;
				
			counter += 1;
			flickerStart = true;
			if (counter % 2 != 0)
				GetComponent<Renderer>().enabled = false;
			else
				GetComponent<Renderer>().enabled = true;
				
		}
		
		// flickerStart keeps the object alive until item has been true at least once, then removes
		// it when item turns false.
		if (!((LinkWalker)link.GetComponent(typeof(LinkWalker))).item && flickerStart) {
			
			Destroy (this.gameObject);
		}
		
		
	}
}
