/*
 * Counts the children tagged Stuff once in Awake. Every enable resets the found count and
 * reactivates all children along with their mesh renderers, and GoldFind raises the found count by
 * one per call.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {
	
	private int goldCount = 0;
	private int goldFinded = 0;
	
	void Awake () {
		InitGO();
		foreach (Transform shield in transform){
			if (shield.tag == "Stuff"){
				goldCount++;
			}
		}
	}
	
	void OnEnable () {
		goldFinded = 0;
		//enable al checkpoints, show all gold etc
		foreach (Transform check in transform){
			check.gameObject.SetActive(true);
			//enable this
			if (check.gameObject.GetComponent<MeshRenderer>()) {
				check.gameObject.GetComponent<MeshRenderer>().enabled = true;
			}
		}
	}
	
	private void InitGO(){
		
	}
	
	public void GoldFind () {
		goldFinded ++;
	}
	
	void Complete() {
		
	}
}
