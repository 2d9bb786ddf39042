/*
 * Tells the GUIController2 on the object tagged MAIN to show or hide the enter/exit car button as
 * an object tagged PlayerFPS enters or leaves this trigger.
 */
using UnityEngine;


public class CarEntrance : MonoBehaviour {

	[System.NonSerialized] public bool onTriggerEnter;
	GUIController2 guiCtrl;
	
	void Awake () {
		guiCtrl = GameObject.FindGameObjectWithTag("MAIN").GetComponent<GUIController2>();
	}
	
	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag == "PlayerFPS"){
			
			onTriggerEnter = true;
			
			guiCtrl.ShowEnterExitCarBtn(onTriggerEnter);
		}
	}
	
	void OnTriggerExit (Collider other){
		if (other.gameObject.tag == "PlayerFPS"){
			
			onTriggerEnter = false;
			
			guiCtrl.ShowEnterExitCarBtn(onTriggerEnter);
		}
	}
	
	/// <summary>
	/// Pushes the stored state to the GUI again without waiting for a trigger event.
	/// </summary>
	public void GetOnTriggerState (){
		guiCtrl.ShowEnterExitCarBtn(onTriggerEnter);
	}
}
