/*
 * Passes this checkpoint's id to the FinishTrigger on the object named Finish when a collider
 * tagged CarCollider enters.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour
{
	// Id of the check point
	public int id = 0;

	Transform finishT;

	void Start () {
		
		InitGO();
		
	}

	void InitGO () {
		
		// If Finish is missing, the exception is caught and finishT stays null, so OnTriggerEnter
		// then ignores every car.
		try{
			finishT = GameObject.Find("Finish").transform;
		}catch{
			Debug.LogWarning("GameObject Finish not found. This is NO GOOD !");
		}
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "CarCollider" && finishT) {
			finishT.gameObject.GetComponent<FinishTrigger>().SetCheckPointState(id);
		}

	}
}
