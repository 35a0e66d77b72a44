/*
 * Each physics step polls the Master's counter. When the counter reaches 4, the secret sound plays
 * and the bush is swapped for the stairs, once only, guarded by done. Holding L loads "Lost Hills
 * 2" directly.
 */
using UnityEngine;

[System.Serializable]
public class LevelChanger2 : MonoBehaviour
{
	public int lostWoods;
	public GameObject secretBush;
	public GameObject secretStairs;
	public AudioClip secret;
	public bool done;

	public virtual void  FixedUpdate (){
		if (Input.GetKey ("l")) {
			Application.LoadLevel ("Lost Hills 2");
		}
		// lostWoods follows the Master's counter, which loopCharacter counts on level 6.
		lostWoods = ((Master)GameObject.FindWithTag ("Master").GetComponent(typeof(Master))).counter;
		if (lostWoods >= 4 && !done) {	
			
			GetComponent<AudioSource>().PlayOneShot ( secret );
			secretBush.active = false;
			secretStairs.active = true;
			done = true;
        }
    }
}
