using UnityEngine;

public class ExitByEscBtn : MonoBehaviour {

	public string levelName = "ads";
	
	// Update is called once per frame
	void Update () {
		// Escape leaves for the scene named by levelName, which defaults to "ads".
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(levelName);
		}
	}
}
