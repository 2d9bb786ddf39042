using UnityEngine;

public class GameController : MonoBehaviour {
	// main cameras	
	public Transform mapCamera;
	public Transform driverCamera;	
	public Transform cameraCar;
	
	// player cars
	public GameObject playerCar;
	public GameObject playerFirstPersonPrefab;
	
	public GameObject carArrow;

    PlayerMoney money;

	AudioSource audio;

	CarEntrance carEntrance;
	SmoothFollowCSharp smoothFollowCam;
	
	GameObject playerFirstPerson;
	Transform  spawnPoint;
	
	bool paused = false;
	
	GUIController2 guiCtrl;

	GameObject[] enemies;

	bool isDriverView;
	bool playerInCar = true;

    string previewSceneName = "preview";
    string menuSceneName = "menu";

	/// <summary>
	/// Expects an object tagged "CarEntrance" whose parent gives the walking player's starting
	/// rotation; without it, spawnPoint is null and the lines below throw.
	/// </summary>
	void Awake () {
		guiCtrl = GetComponent<GUIController2>();
        money = GetComponent<PlayerMoney>();
		audio = GetComponent<AudioSource>();

		// get spawnPoint
		if (!spawnPoint){
			spawnPoint = GetSpawnPoint();
			carEntrance = spawnPoint.GetComponent<CarEntrance>();
		}

		if (mapCamera){
				smoothFollowCam = mapCamera.GetComponent<SmoothFollowCSharp>();
		}

		// Instantiate playerFirstPersonPrefab
		playerFirstPerson = (GameObject)Instantiate(playerFirstPersonPrefab, spawnPoint.position, spawnPoint.parent.rotation);
		// Disable playerFirstPersonPrefab
		playerFirstPerson.SetActive(false);

		// find enemies
		enemies = GameObject.FindGameObjectsWithTag("Enemy");

	}
	
	/// <summary>
	/// The time scale is reset first, because a scene loaded while paused would otherwise stay
	/// frozen.
	/// </summary>
	void Start () {
		// unpause game
		UnpausedTime();
		//set default value
		paused = false;
		// enable car for player
		PlayerEnterInCar();
		// disable driver camera
		driverCamera.gameObject.SetActive(false);
        
        // mark ads manager as in game
        if (AdsManager.Instance)
            AdsManager.Instance.inGame = true;
	}

	/// <summary>
	/// Runs only while in the car; the rigidbody is stopped before the car is disabled so it does
	/// not keep moving with no driver.
	/// </summary>
	void ExitFromCar () {
		if (playerInCar && spawnPoint && cameraCar){
			// Activate playerFirstPersonPrefab
			playerFirstPerson.SetActive(true);
			// set new position to spawnPoint position
			playerFirstPerson.transform.position = spawnPoint.position;
			// set default rotation
			playerFirstPerson.transform.rotation = Quaternion.identity;
			
            // deactivate cameras
			cameraCar.gameObject.SetActive(false);	
			driverCamera.gameObject.SetActive(false);
            // disable car
			if (playerCar.rigidbody){
				playerCar.rigidbody.velocity = Vector3.zero;
				playerCar.rigidbody.angularVelocity = Vector3.zero;
			}
			SendMessage("DisableCar");
            // dissable car main script
            SendMessage("CarMainDisable", true);
            // show cursor
            PlayerExitFromCar();

			// change bool playerInCar
			playerInCar = false;
			// hide car controls
			guiCtrl.ShowCarControls(playerInCar);
            // show ads
            if (AdsManager.Instance)
                AdsManager.Instance.ShowAds(Location.InGame);
		}
	}
	
	void  EnterToCar (){
        // Getting back in needs the player inside the car-entrance trigger; the camera that comes
        // back depends on the last view chosen.
        if (!playerInCar && carEntrance.onTriggerEnter){
            // deactivate playerFirstPersonPrefab
            playerFirstPerson.SetActive(false);

            if(!isDriverView)
            {
                // activate cameras
                cameraCar.gameObject.SetActive(true);
            } else {
                driverCamera.gameObject.SetActive(true);
            }

            // enable car main script
            SendMessage("CarMainDisable", false);
            PlayerEnterInCar();

			// change bool playerInCar
			playerInCar = true;
			// show car controls
			guiCtrl.ShowCarControls(playerInCar);
            // show ads
            if (AdsManager.Instance)
                AdsManager.Instance.ShowAds(Location.InGame);
		}
	}
	
	public void EnterExitCar (){
        if (playerInCar)
        {
			ExitFromCar();
		}
        else
        {
			EnterToCar();
		}
	}

	Transform GetSpawnPoint () {
        Transform _tmpT = null;
		try {
			_tmpT = GameObject.FindGameObjectWithTag("CarEntrance").transform;
		}
		catch{
			Debug.LogError("CarEntrance not found !");
		}
        return _tmpT;
	}
	
	public void SetPause(){
        // Pause is ignored while the statistics panel is open, since that panel controls time on
        // its own.
        if (!guiCtrl.statisticPanel.activeSelf)
        {
		    paused = !paused;
		    guiCtrl.Pause(paused, playerInCar);

		    // hide gun crosshair
		    HideCrosshairZoom();
		    // disable player input controller
		    playerFirstPerson.GetComponent<FPSInputController>().enabled = !paused;
		    // pause time
		    if (paused){
			    PausedTime();
		    }else {
			    UnpausedTime();
			
			    // if player in car false
			    if (!playerInCar) {
				    // hide exit from car menu
				    carEntrance.GetOnTriggerState();
			    }
		    }
        }
	}
	
	// hide gun crosshair
	void HideCrosshairZoom () {
		if (FindObjectOfType(typeof(Gun))){
			Gun gun = (Gun)FindObjectOfType(typeof(Gun));
			gun.Active = !paused;
		}
	}
	
	public void OnRestartBtn (){
        // unpause time
		UnpausedTime();
        if (AdsManager.Instance)
            AdsManager.Instance.ShowAdsNow();
		// restart game
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnMenuBtn (){
        // unpause time
		UnpausedTime();
        // load menu scene
        Application.LoadLevel(menuSceneName);
	}
	
	public void PausedTime (){
		// A near-zero scale instead of 0; Time.deltaTime scales with it, so it is effectively 0.
		Time.timeScale = 0.000000001f;
		AudioListener.pause = true;
	}
	
	public void UnpausedTime (){
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			SetPause();
		}
		
		if (Input.GetKeyUp(KeyCode.Q)){
			ExitFromCar();
		}

		if (Input.GetKeyUp(KeyCode.E)){
			EnterToCar();
		}

		if (Input.GetKeyUp(KeyCode.Y)){
			OnBtnStatistic();
		}
	}
	
	public void PlayerShoot () {
		// Every enemy found in Awake gets the message; destroyed ones are skipped.
		foreach(GameObject _enemy in enemies){
			if (_enemy){
				_enemy.SendMessage("Shoot", 1000);			
			}
		}
	}
	
	void PlayerExitFromCar () {
		// Enemies switch to chasing the walking player, and the map camera follows them.
		foreach(GameObject _enemy in enemies){
			if (_enemy){
				_enemy.SendMessage("FindPlayer", playerFirstPerson);
			}
		}
		audio.Play();
		smoothFollowCam.target = playerFirstPerson.transform;
	}
	
	void PlayerEnterInCar () {
		foreach(GameObject _enemy in enemies){
			if (_enemy){
				_enemy.SendMessage("FindPlayer", playerCar);
			}			
		}
		audio.Stop();
		smoothFollowCam.target = playerCar.transform;
	}

	public void PlayerReward (int _reward){
        // update player money
        money.AddMoney(_reward, false);
        // show floating message " +cost " in the center of screen
        guiCtrl.ShowFloatingMessage("+" + _reward);
        // show ads
        if (AdsManager.Instance)
            AdsManager.Instance.ShowAds(Location.InGame);
	}
	
	public void PlayerTakeAllCheckpoints (){
		// pause game after a delay
		Invoke("SetPause", 5f);
	}
	
	public void SetPlayerCar (Transform car){
		playerCar = car.gameObject;
		carArrow.GetComponent<CarArrow>().SetTarget(playerCar.transform);
	}

	/// <summary>
	/// The chosen view is remembered in isDriverView and used by EnterToCar.
	/// </summary>
	public void ChangeCamera () {
		if (playerInCar) {
			if (!isDriverView) {
				Transform _driverPointT = null;
				// search DriverPoint child by name on player car
				foreach(Transform _carT in playerCar.transform) {
					// The last child named "DriverPoint" is used; if none is found, the camera
					// keeps its earlier target.
					if (_carT.gameObject.name.Equals("DriverPoint")) {
						_driverPointT = _carT;
					}
				}
				if (_driverPointT != null) {
					driverCamera.GetComponent<CamFixTo>().target = _driverPointT;
				}
			}
			// set state for driver camera
			driverCamera.gameObject.SetActive(!isDriverView);
			// set state for drift camera
			cameraCar.gameObject.SetActive(isDriverView);
			// change cam state
            isDriverView = !isDriverView;
		}
	}
 
    /// <summary>
    /// Uses the same pause as SetPause but leaves the paused flag unchanged, and SetPause does
    /// nothing while this panel is shown.
    /// </summary>
    public void OnBtnStatistic ()
    {
		if (!playerInCar) {
	        // disable player input controller
    	    playerFirstPerson.GetComponent<FPSInputController>().enabled = false;
		}
		PausedTime();
        guiCtrl.statisticPanel.SetActive(true);
    }

    public void OnCloseStatistic ()
    {
		// the pause menu keeps time and input stopped
		if (!playerInCar && !paused) {
	        // enable player input controller
    	    playerFirstPerson.GetComponent<FPSInputController>().enabled = true;
		}
		if (!paused) UnpausedTime();
        guiCtrl.statisticPanel.SetActive(false);
    }
}
