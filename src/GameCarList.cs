/*
 * Builds the car list from this object's children at Awake and keeps only the car at the stored
 * selected index active. When found, it moves that car to StartPoint and hands it to the
 * GameController on the MAIN-tagged object and to the camera's AutoCam.
 */
using UnityEngine;

public class GameCarList : MonoBehaviour {
	public Transform[] carList;
	int  currentCar;

	Transform carStartPointT;
	Transform autoCamT;
	
	void Awake (){
		InitGO();
		
		// Without the key the index stays 0, the first child.
		if (PlayerPrefs.HasKey("SelectedCarIndex")){
			currentCar = PlayerPrefs.GetInt("SelectedCarIndex");
		}
		
		carList = new Transform[transform.childCount];
		
		int _counter = 0;
		foreach (Transform carT in transform){
			// add each child to the carList array 
			carList[_counter] = carT;
			
			if (_counter != currentCar) {
				// Switch off each child
				carT.gameObject.SetActive(false);
			} 
	
			_counter ++;
		}
		
		// set the start point and position
		if (carStartPointT){
			carList[currentCar].transform.position = carStartPointT.position;
			carList[currentCar].transform.rotation = carStartPointT.rotation;
			GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>().SetPlayerCar(carList[currentCar]);
		}
		
		// set the camera target
		if (autoCamT){
			autoCamT.gameObject.GetComponent<AutoCam>().SetTarget(carList[currentCar]);
		}
	}
	
	// find the start point and camera objects by name
	void InitGO () {
		try {
			carStartPointT = GameObject.Find("StartPoint").transform;
		}
		catch{
			Debug.LogWarning("GameObject StartPoint not found. This is NO GOOD !");
		}
		
		try {
			autoCamT = GameObject.Find("Camera").transform;
		}
		catch{
			Debug.LogWarning("GameObject Multipurpose Camera Rig not found. This is NO GOOD !");
		}
	}
	
	/// <summary>
	/// Resets the stored car to 0 when the MD5 of its index differs from the stored check string or
	/// the index is past the list; with no playerCar key, only the range check applies.
	/// </summary>
	void LoadPlayerCar (){
		string _verifyCarMD5 = null;
		string _currentCarMD5 = null;
		string verifyCarField = Utilities.playerCarVerifyField;
		
		if (PlayerPrefs.HasKey("playerCar")){
			currentCar = PlayerPrefs.GetInt("playerCar");
			_currentCarMD5 = Utilities.Md5Sum(currentCar + string.Empty);
		}
		if (PlayerPrefs.HasKey(verifyCarField)){
			_verifyCarMD5 = PlayerPrefs.GetString(verifyCarField);
		}
		// verify player car
		if ((_currentCarMD5 != null && !_currentCarMD5.Equals(_verifyCarMD5)) || currentCar >= carList.Length){
			currentCar = 0;
			PlayerPrefs.SetInt("playerCar", currentCar);
			PlayerPrefs.SetString(verifyCarField, Utilities.Md5Sum(currentCar + string.Empty));
		}
	}
}
