/*
 * Walks this object toward target with the walk animation until it is within distance.
 */
using UnityEngine;

public class moving : MonoBehaviour {

	public Transform target;

	public Animator carAnim;
	public float speed;
	public float distance;
	public float rotationSpeed;
	void Start () {
		
	}
	
	void Update () {
		float step = speed *Time.deltaTime;
		if(Vector3.Distance(transform.position,target.position)<distance){
			carAnim.SetBool("walk",false);
		}else{
			carAnim.SetBool("walk",true);
			// The look direction points from the target to this object, so the forward axis turns
			// away from the target as it moves.
			Quaternion rot = Quaternion.LookRotation(transform.position-target.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * rotationSpeed);
			transform.position = Vector3.MoveTowards(transform.position,target.position,step);
		}
	}
}
