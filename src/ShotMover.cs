using UnityEngine;

/// <summary>
/// The enemy's shot: flies along its own facing and removes itself once outside the box of the
/// max and min markers that EnemyMover hands it.
/// </summary>
[System.Serializable]
public class ShotMover : MonoBehaviour
{
	
	public float speed = 60.0f;
	public GameObject max;
	public GameObject min;
	public virtual void  Update (){
		// Rotation 0 flies toward +z, 90 toward +x, 180 toward -z and 270 toward -x.
		transform.position = transform.position + transform.TransformDirection (new Vector3 (0, 0, 1)) * speed * Time.deltaTime;
		if (transform.position.x > max.transform.position.x || transform.position.x < min.transform.position.x || transform.position.z > max.transform.position.z || transform.position.z < min.transform.position.z)
			Destroy (this.gameObject);
	}
}
