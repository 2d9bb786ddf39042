/*
 * Ends the race when a car collider enters this trigger once every checkpoint flag is set, by
 * sending RaceOver to the object named GUIController; flags are set in order through
 * SetCheckPointState.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour {

    public bool[] checkpoint;
    Transform guiController;

	// Use this for initialization
	void Start () {
		InitGO();
	}
	
	void  InitGO (){
		try {
			guiController = GameObject.Find("GUIController").transform;
		}
		catch{
			Debug.LogWarning("GameObject GUIController not found. This is NO GOOD !");
		}
	}
	
	void  OnTriggerEnter ( Collider other  ){
        if (other.tag == "CarCollider" && AllCheckPointsChecked())
        {
			guiController.gameObject.SendMessage("RaceOver");
		}
	}

    /// <summary>
    /// An empty array counts as all checked, since a count of 0 equals its length.
    /// </summary>
    bool AllCheckPointsChecked() {
        bool retVal = false;
        int counter = 0;
        foreach (bool checkpointState in checkpoint) {
            if (checkpointState)
                counter++;
        }
        if (counter == checkpoint.Length)
            retVal = true;
        return retVal;
    }

    /// <summary>
    /// Id 0 is always set; a later id is set only if the previous flag is set, e.g. with
    /// [true,false,false] id 2 is ignored and id 1 succeeds.
    /// </summary>
    public void SetCheckPointState(int _id) {
        if (_id == 0) {
            checkpoint[_id] = true;
        }
        else if (_id > 0 && _id < checkpoint.Length) {
            if (checkpoint[_id - 1])
                checkpoint[_id] = true;
            else
                return;
        }
    }

}
