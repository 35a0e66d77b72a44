/*
 * Wraps a character around an area bounded by the objects named Max and Min. Within 5 units of an
 * edge, it spawns a copy 5 units beyond the opposite edge; more than 5 units past an edge, it
 * destroys itself. On levels 7 and 9 the copy is shifted or turned. On levels 3 and 6, exits raise
 * or reset the Master's counter.
 */
using UnityEngine;

public class loopCharacter : MonoBehaviour {
	public object master;
	public GameObject linkPrefab;
	public GameObject link90Prefab;
	public GameObject link180Prefab;
	public GameObject link270Prefab;
	public int direction;
	public float vertMax;
	public float vertMin;
	public float hortMax;
	public float hortMin;
	/// <summary>
	/// birthed flags block a second copy while still near an edge. flagged flags need the object to
	/// have been inside the band first, so a copy spawned outside it doesn't spawn again at once.
	/// </summary>
	public bool birthed1;
	public bool birthed2;
	public bool flagged1;
	public bool flagged2;
	public int levelNumber;
	public int shift = 0;

	
	public void  Start (){
		master = (Master)GameObject.FindWithTag ("Master").GetComponent(typeof(Master));
		vertMax = GameObject.Find ("Max").transform.position.z;
		hortMax = GameObject.Find ("Max").transform.position.x;
		vertMin = GameObject.Find ("Min").transform.position.z;
		hortMin = GameObject.Find ("Min").transform.position.x;
		levelNumber = ((Master)master).level;
	}
	
	public void  Update (){
		// The band lies 5 units inside each bound; re-entering it clears birthed so the next edge
		// approach can spawn again.
		if (transform.position.z < vertMax - 5 && transform.position.z > vertMin + 5) {flagged1 = true; birthed1 = false;}
		if (transform.position.x < hortMax - 5 && transform.position.x > hortMin + 5) {flagged2 = true; birthed2 = false;}
		if (transform.position.z > vertMax + 5) {
			// Destroy takes effect at the end of the frame, so the counter calls after it still
			// run.
			Destroy(gameObject);
			if(levelNumber == 3) ((Master)master).counterPlus();
			if(levelNumber == 6){
				((Master)master).counterReset();
				((Master)master).counterPlus();
			}
			 		
		} else if (transform.position.z >= vertMax - 5 && !birthed1 && flagged1){
			birthed1 = true;
			// The copy starts at vertMin − 5: outside the band, not below vertMin − 5, and with
			// flagged1 false, so it neither spawns nor dies until it moves in. On level 9 it is
			// also moved 160 units along x.
			if (levelNumber == 9) Instantiate(linkPrefab, new Vector3(transform.position.x - 160, transform.position.y, vertMin - 5), Quaternion.identity);
			else Instantiate(linkPrefab, new Vector3(transform.position.x, transform.position.y, vertMin - 5), Quaternion.identity);

		} else if (transform.position.z <= vertMin + 5 && !birthed1 && flagged1) {
			birthed1 = true;
			if (levelNumber == 9) Instantiate(linkPrefab, new Vector3(transform.position.x + 160, transform.position.y, vertMax + 5), Quaternion.identity);
			else Instantiate(linkPrefab, new Vector3(transform.position.x, transform.position.y, vertMax + 5), Quaternion.identity);

		} else if(transform.position.z < vertMin - 5){
			Destroy(gameObject);
			if(levelNumber == 3) ((Master)master).counterReset();
			if(levelNumber == 6 && ((Master)master).counter == 2){
				((Master)master).counterPlus();
			}else if(levelNumber == 6){
				((Master)master).counterReset();
			}
		}

		if (transform.position.x > hortMax + 5) {
			Destroy(gameObject);
			if(levelNumber == 3) ((Master)master).counterReset();
			if(levelNumber == 6) ((Master)master).counterReset();
		} else if (transform.position.x >= hortMax - 5 && !birthed2 && flagged2) {
			birthed2 = true;
			// Two clockwise steps turn direction by 180 degrees, e.g. 1 becomes 3 and picks
			// link270Prefab. The copy appears on the same side, just inside hortMax − 5, moved 120
			// units toward the other sign of z.
			if(levelNumber == 7){
				rotateClockwise();
				rotateClockwise();
				if(transform.position.z > 0) shift = -120;
				else if(transform.position.z <= 0) shift = 120;
				if (direction == 0) Instantiate(linkPrefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
				else if (direction == 1) Instantiate(link90Prefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
				else if (direction == 2) Instantiate(link180Prefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
				else Instantiate(link270Prefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
			} else Instantiate(linkPrefab, new Vector3(hortMin - 5, transform.position.y, transform.position.z), Quaternion.identity);

		} else if(transform.position.x <= hortMin + 5 && !birthed2 && flagged2) {
			birthed2 = true;
			if(levelNumber == 7){
				if(transform.position.z > 0) shift = -120;
				else if(transform.position.z <= 0) shift = 120;
				rotateClockwise();
				rotateClockwise();
				if (direction == 0) Instantiate(linkPrefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
				else if (direction == 1) Instantiate(link90Prefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
				else if (direction == 2) Instantiate(link180Prefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
				else Instantiate(link270Prefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity);
			} else Instantiate(linkPrefab, new Vector3(hortMax + 5, transform.position.y, transform.position.z), Quaternion.identity);

		} else if(transform.position.x < hortMin - 5) {
			Destroy(gameObject);
			if(levelNumber == 3) ((Master)master).counterReset();
			// The else binds to the inner if, so on level 6 a counter of 1 or 3 is increased and
			// any other value is reset.
			if(levelNumber == 6) if(((Master)master).counter == 1 || ((Master)master).counter == 3) {
					((Master)master).counterPlus();
					return;
			}else if(levelNumber == 6){
				((Master)master).counterReset();
			}
		}
	}
	
	public void  rotateClockwise (){
		// Cycles 0, 1, 2, 3, 0; rotateCounterClockwise walks the other way.
		if (direction<3) direction++;
		else direction = 0;
	}
	
	public void  rotateCounterClockwise (){
		if (direction > 0) direction--;
		else direction = 3;
	}
}
