/*
 * Copies the target's position and rotation in LateUpdate, after the frame's movement, and does
 * nothing while target is unset.
 */
using UnityEngine;


public class CamFixTo : MonoBehaviour {
	
	public Transform target;
	
	private Transform myTransform;
	
	void Start (){
		myTransform = transform;
	}
	
	void LateUpdate () {
		if (target){
			myTransform.position = target.transform.position;
			myTransform.rotation = target.transform.rotation;
		}
	}
}
