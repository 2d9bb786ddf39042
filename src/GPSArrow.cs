/*
 * Keeps this object 70 units above the player each frame, turned by the player's rotation times
 * its own starting rotation.
 */
using UnityEngine;

public class GPSArrow : MonoBehaviour {
	public Transform player;
	private Vector3 pos; 
	private Quaternion rot;
		
	void  Start (){
		pos = transform.position;
		rot = transform.rotation;
	}
	
	void  LateUpdate (){
		transform.position = new Vector3(player.position.x, player.position.y + 70, player.position.z);
		transform.rotation = player.rotation * rot;
	}
}
