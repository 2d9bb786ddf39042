using UnityEngine;

public class DriverCamera : MonoBehaviour {

	public Transform[] meshes; //driver head and hands
			
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Driver head and hand meshes are hidden while this camera is active so they do not block the
	/// first-person view; null entries are skipped.
	/// </summary>
	void  OnEnable (){
		foreach (Transform mesh in meshes) {
			if (mesh != null)
				mesh.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Restores the driver meshes when the camera is switched off, so the outside view shows the
	/// driver again.
	/// </summary>
	void  OnDisable (){
		foreach (Transform mesh in meshes) {
			if (mesh != null)
				mesh.gameObject.SetActive(true);
		}
	}
}
