using UnityEngine;


public class CheckCube : MonoBehaviour {
	
	public float rotateSpeed = 50;
	
	private string clickSound = "click_word";

	// Use this for initialization
	void Start () {
		// add audio source
		gameObject.AddComponent<AudioSource>();
		// assign an audio clip from resources
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(rotateSpeed > 0) 
			Rotate();
	
	}
	
	void Rotate(){
		
		transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// Re-enabling restores the mesh and collider that OnTriggerEnter turned off, which makes the
	/// cube collectable again for the second lap.
	/// </summary>
	void OnEnable (){
		if (GetComponent<MeshRenderer>()) GetComponent<MeshRenderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
	}
	
	void OnTriggerEnter (Collider other){
		if (other.tag == "Player"){
			
			//play audio
			GetComponent<AudioSource>().Play();
			
			//hide mesh renderer
			if (GetComponent<MeshRenderer>()) GetComponent<MeshRenderer>().enabled = false;
			// Turning the collider off at once stops a second trigger from paying twice while the
			// sound plays.
			GetComponent<Collider>().enabled = false;
			
			//inform CheckPoints parent about the state
			transform.parent.SendMessage("CheckpointTriggered");
			
			//set inactive
			if (GetComponent<AudioSource>().clip){
				// Deactivation waits for the clip length, because deactivating the object would
				// cut the sound off.
				Invoke ("Deactivate", GetComponent<AudioSource>().clip.length);
			}else{
				Deactivate();
			}
		}
	}
	
	void Deactivate(){
		gameObject.SetActive(false);
	}
	
}
