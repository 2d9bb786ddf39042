/*
 * Keeps the GUIText hidden for hideTime seconds after the object starts, then shows it.
 */
using UnityEngine;

public class ButtonHide : MonoBehaviour {
	
	public float hideTime = 1;
	
	void Awake(){
		if (guiText){
			guiText.enabled = false;
		}
	}
	
	void Start(){
		
		Invoke("UnhideButton", hideTime);
		
	}
	
	private void UnhideButton (){
		
		if (guiText){
			guiText.enabled = true;
		}
		
	}
}
