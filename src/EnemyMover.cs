/*
 * Drives one enemy on a CharacterController. Every 51 moving frames it picks a new heading inside
 * a rectangle bounded by the min and max objects, or it stops and queues a sword shot for the next
 * decision. Between decisions it moves along its current heading with gravity. Sword triggers
 * reduce life, knock the enemy back and freeze its movement for swordTimer seconds; the isDarkNut
 * variant takes damage only when the sword object's name matches its current heading. The shared
 * master object is read for its life and is told through killPlus when this enemy dies.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class EnemyMover : MonoBehaviour
{
	
	/// <summary>
	/// Held as object and reached through dynamic and reflection, so it must expose a life member
	/// and a killPlus method.
	/// </summary>
	public object master;
	public float speed = 6.0F;
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	public float upDown;
	public float leftRight;
	/// <summary>
	/// Counts Update calls in which the enemy moved; starting above 50 makes the first Update pick
	/// a heading at once.
	/// </summary>
	public int timer = 101;
	public float knockBack = 6;
	public bool swordHit;
	public float swordTime;
	public float swordTimer = 0.5f;
	public int life = 1;
	public GameObject sparkle;
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded;
	public AudioClip hit;
	public AudioClip dead;
	public AudioClip block;
	public GameObject max;
	public GameObject min;
	public int buffer = 40;
	public bool shot;
	public int enemy;
	public int direction;
	/// <summary>
	/// Facing code used for shots: 0 is +z, 1 is +x, 2 is -z and 3 is -x, so the shot's Y rotation
	/// is 90 times this value.
	/// </summary>
	public int oldDirection;
	public GameObject swordShot;	
	public bool isDarkNut;
	public virtual void  Start (){
		master = GameObject.FindWithTag ("Master").GetComponent("Master");
		// Random.Range with ints excludes the upper bound, so it returns 0 to 3 and one enemy in
		// four moves at double speed.
		if (Random.Range(0, 4) == 0)
			speed *= 2;
	}
	// Update is called once per frame
	public virtual void  Update (){
		// Destroy is deferred to the end of the frame, so the rest of this Update still runs once.
		if ( ((dynamic)master).life == 0 )
			Destroy ( this.gameObject ) ;

		// A decision happens once more than 50 moving frames have passed; timer is reset to 0
		// below, so the next decision comes after 51 more.
		if (timer > 50) {
			// shot was set by a previous decision that rolled 4, and that roll leaves oldDirection
			// unchanged, so the shot leaves along the last heading, 10 units above the enemy.
			if (shot) {
				if (oldDirection == 0){
					GameObject newShot = Instantiate ( swordShot , new Vector3 ( transform.position.x , transform.position.y + 10 , transform.localPosition.z ) , Quaternion.identity ) ;
					dynamic shotMover = newShot.GetComponent ("ShotMover") ;
					// The shot gets the same bounds as this enemy.
					shotMover.max = max ;
					shotMover.min = min ;
				}

				if (oldDirection == 1){
					GameObject newShot = Instantiate ( swordShot , new Vector3 ( transform.position.x , transform.position.y + 10 , transform.localPosition.z ) , Quaternion.Euler (0  ,90  , 0  ) ) ;
					dynamic shotMover = newShot.GetComponent ("ShotMover") ;
					shotMover.max = max ;
					shotMover.min = min ;
				}

				if (oldDirection == 2){
					GameObject newShot = Instantiate ( swordShot , new Vector3 ( transform.position.x , transform.position.y + 10 , transform.localPosition.z ) , Quaternion.Euler (0  ,180  , 0  ) ) ;
					dynamic shotMover = newShot.GetComponent ("ShotMover") ;
					shotMover.max = max ;
					shotMover.min = min ;
				}

				if (oldDirection == 3){
					GameObject newShot = Instantiate ( swordShot , new Vector3 ( transform.position.x , transform.position.y + 10 , transform.localPosition.z ) , Quaternion.Euler (0  ,270  , 0  ) ) ;
					dynamic shotMover = newShot.GetComponent ("ShotMover") ;
					shotMover.max = max ;
					shotMover.min = min ;
				}
				shot = false ;
			}
			// Built from leftRight and upDown as they stand before this decision, then rotated
			// into world space by the enemy's own rotation; the heading chosen below takes effect
			// at the next decision. Rebuilding the vector also clears the vertical speed that
			// gravity has built up.
			moveDirection = new Vector3 ( leftRight , 0  , upDown ) ;
			moveDirection = transform.TransformDirection ( moveDirection ) ;
			moveDirection *= speed ;
			// Edges are tested in the order x-min, x-max, z-min, z-max, so near a corner the x
			// edge wins. With min at x 0 and buffer 40, an enemy at x 30 is sent toward +x.
			if (transform.position.x < ( min.transform.position.x + buffer )) {
				leftRight = 1 ;
				upDown = 0 ;
				oldDirection = 1 ;
			}
			else if (transform.position.x > ( max.transform.position.x - buffer )) {
				leftRight = -1 ;
				upDown = 0 ;
				oldDirection = 3 ;
			}
			else if (transform.position.z < ( min.transform.position.z + buffer )) {
				upDown = 1 ;
				leftRight = 0 ;
				oldDirection = 0 ;
			}
			else if (transform.position.z > ( max.transform.position.z - buffer )) {
				upDown = -1 ;
				leftRight = 0 ;
				oldDirection = 2 ;
			}
			else {
				// Returns 0 to 4: values 0 to 3 choose a heading, and 4 stops the enemy and queues
				// a shot.
				int dir  = Random.Range ( 0  , 5  ) ;
				if (dir == 0) {
					leftRight = -1 ;
					upDown = 0 ;
					oldDirection = 3 ;
			}
			else if (dir == 1) {
				leftRight = 1 ;
				upDown = 0 ;
				oldDirection = 1 ;
			}
			else if (dir == 2) {
				upDown = -1 ;
				leftRight = 0 ;
				oldDirection = 2 ;
			}
			else if (dir == 3) {
				upDown = 1 ;
				leftRight = 0 ;
				oldDirection = 0 ;
			}
			else {
				upDown = 0 ;
				leftRight = 0 ;
				shot = true ;
			}
		}
		timer = 0 ;
	}
	// Gravity accumulates every frame until the next decision rebuilds moveDirection.
	moveDirection.y -= gravity * Time.deltaTime ;
	
	// While the enemy is stunned by a sword hit it doesn't move and timer doesn't advance, which
	// delays the next decision.
	if (!swordHit) {
		CharacterController controller  = (CharacterController)GetComponent ( typeof ( CharacterController ) ) ;
		CollisionFlags flags  = controller.Move ( moveDirection * Time.deltaTime) ;
		grounded  = ( flags & CollisionFlags.Below ) != 0 ;
		timer ++;
	}
	
		
	// Clears the stun on the first frame more than swordTimer seconds after the hit: with 0.5 and
	// a hit at 10.0, from just after 10.5.
	if (swordHit && !(Time.time - swordTime <= swordTimer))
		swordHit = false;
		
	if (life <= 0){
		Debug.Log (Time.time + " - The " + this.gameObject.name + " has been defeated!") ;
		Instantiate ( sparkle , transform.position , Quaternion.identity ) ;
		// killPlus is called by name through reflection on whatever type master holds.
		master.GetType().InvokeMember("killPlus", System.Reflection.BindingFlags.InvokeMethod, null, master, new object[]{});
		Destroy ( this.gameObject ) ;
		}
	}
	/// <summary>
	/// Non-DarkNut enemies take damage from any Sword-tagged trigger. Each damaging hit sets
	/// swordHit, so further hits are ignored until Update clears it.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Sword" &&  !swordHit  && !isDarkNut)  {
			Debug.Log (Time.time + " - The " + this.gameObject.name + " was hit by " + other.name + "!") ;
			GetComponent<AudioSource>().PlayOneShot ( hit ) ;
			swordHit = true;
			swordTime = Time.time ;
			life-- ;
			Debug.Log (Time.time + " - The " + this.gameObject.name + " has " + life + " heart pieces left.") ;
			CharacterController controller  = (CharacterController)GetComponent ( typeof ( CharacterController ) ) ;
			Vector3 moveDir  = (transform.position - other.transform.position).normalized ;
			// Knock-back is a single Move of knockBack units directly away from the sword, not
			// scaled by frame time.
			controller.Move (moveDir * knockBack) ;
		}
		// In the DarkNut branches, damage lands only when the sword object's name matches the
		// current heading: SwordUp with upDown 1, SwordDown with upDown -1, SwordLeft with
		// leftRight -1, SwordRight with leftRight 1. Any other matching name plays the block sound
		// and leaves life unchanged. While the enemy is stopped to shoot, both axes are 0, so
		// every such strike is blocked.
		if (other.gameObject.tag == "Sword" && other.gameObject.name == "SwordUp" && !swordHit  && isDarkNut) {
			if (upDown == 1) {
				Debug.Log (Time.time + " - The " + this.gameObject.name + " was hit by " + other.name + "!") ;
				GetComponent<AudioSource>().PlayOneShot ( hit ) ;
				swordHit = true;
				swordTime = Time.time ;
				life-- ;
				Debug.Log (Time.time + " - The " + this.gameObject.name + " has " + life + " heart pieces left.") ;
				CharacterController controller  = (CharacterController)GetComponent ( typeof ( CharacterController ) ) ;
				Vector3 moveDir  = (transform.position - other.transform.position).normalized ;
				controller.Move (moveDir * knockBack) ;
			}
			else
				GetComponent<AudioSource>().PlayOneShot ( block ) ;
		}
		if (other.gameObject.tag == "Sword" && other.gameObject.name == "SwordDown" && !swordHit  && isDarkNut) {
			if (upDown == -1) {
				Debug.Log (Time.time + " - The " + this.gameObject.name + " was hit by " + other.name + "!") ;
				GetComponent<AudioSource>().PlayOneShot ( hit ) ;
				swordHit = true;
				swordTime = Time.time ;
				life-- ;
				Debug.Log (Time.time + " - The " + this.gameObject.name + " has " + life + " heart pieces left.") ;
				CharacterController controller  = (CharacterController)GetComponent ( typeof ( CharacterController ) ) ;
				Vector3 moveDir  = (transform.position - other.transform.position).normalized ;
				controller.Move (moveDir * knockBack) ;
			}
			else
				GetComponent<AudioSource>().PlayOneShot ( block ) ;
		}
		if (other.gameObject.tag == "Sword" && other.gameObject.name == "SwordLeft" && !swordHit  && isDarkNut) {
			if (leftRight == -1) {
				Debug.Log (Time.time + " - The " + this.gameObject.name + " was hit by " + other.name + "!") ;
				GetComponent<AudioSource>().PlayOneShot ( hit ) ;
				swordHit = true;
				swordTime = Time.time ;
				life-- ;
				Debug.Log (Time.time + " - The " + this.gameObject.name + " has " + life + " heart pieces left.") ;
				CharacterController controller  = (CharacterController)GetComponent ( typeof ( CharacterController ) ) ;
				Vector3 moveDir  = (transform.position - other.transform.position).normalized ;
				controller.Move (moveDir * knockBack) ;
			}
			else
				GetComponent<AudioSource>().PlayOneShot ( block ) ;
		}
		if (other.gameObject.tag == "Sword" && other.gameObject.name == "SwordRight" && !swordHit  && isDarkNut) {
			if (leftRight == 1) {
				Debug.Log (Time.time + " - The " + this.gameObject.name + " was hit by " + other.name + "!") ;
				GetComponent<AudioSource>().PlayOneShot ( hit ) ;
				swordHit = true;
				swordTime = Time.time ;
				life-- ;
				Debug.Log (Time.time + " - The " + this.gameObject.name + " has " + life + " heart pieces left.") ;
				CharacterController controller  = (CharacterController)GetComponent ( typeof ( CharacterController ) ) ;
				Vector3 moveDir  = (transform.position - other.transform.position).normalized ;
				controller.Move (moveDir * knockBack) ;
			}
			else
				GetComponent<AudioSource>().PlayOneShot ( block ) ;
		}
	}
}
