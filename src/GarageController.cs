/*
 * Runs the garage screen: it cycles through the car objects and shows one at a time. For the GUI
 * controller it works out whether that car is locked, priced or already selected. Unlocks and the
 * selection are stored in PlayerPrefs, and money goes through PlayerMoney.
 */
using UnityEngine;

public class GarageController : MonoBehaviour {

	public GameObject[] cars;
	int curCarIndex;
	int selCarIndex;
	GarageGUIController guiController;
    PlayerMoney money;

    public int freeCoinsReward = 1000;

    string menuSceneName = "menu";

	// Use this for initialization
	void Start () {
		guiController = GetComponent<GarageGUIController>();
        money = GetComponent<PlayerMoney>();

		if (PlayerPrefs.HasKey("SelectedCarIndex")){
			selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
		}
		curCarIndex = selCarIndex;
		ShowCar(curCarIndex);
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnBtnExit();
        }
    }

	public void OnBtnExit () {
		guiController.LoadingGUI();
        Application.LoadLevel(menuSceneName);
	}

	/// <summary>
	/// Wraps at the ends: with three cars, Next from index 2 goes to 0, and Prev from 0 goes to 2.
	/// </summary>
	public void OnBtnNext () {
		curCarIndex++;
		if (curCarIndex == cars.Length)
			curCarIndex = 0;
		ShowCar(curCarIndex);
	}

	public void OnBtnPrev () {
		curCarIndex--;
		if (curCarIndex == -1)
			curCarIndex = cars.Length - 1;
		ShowCar(curCarIndex);
	}

	public void OnBtnBuy () {
        int playerMoney = money.GetMoney();
		int carPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
		if (playerMoney >= carPrice){
			guiController.ShowDialogBuying();
		}else {
			guiController.ShowDialogNoMoney();
		}
	}

    public void FreeCoinsReward () {
        money.AddMoney(freeCoinsReward, false);
    }

    public void OnBtnFreeCoins() {
        guiController.ShowDialogFreeCoins();
    }

    /// <summary>
    /// ShowAdsReward returning false means no video was shown, so the player gets the no-video
    /// dialog instead.
    /// </summary>
    public void OnBtnShowRewardedVideo() {
        if (!AdsManager.Instance.ShowAdsReward())
            guiController.ShowDialogNoVideo();
    }

	public void OnBtnSelect () {
		selCarIndex = curCarIndex;
		// Stored under the same key that GameCarList reads at scene load to choose the active car.
		PlayerPrefs.SetInt("SelectedCarIndex", selCarIndex);
		ShowCar(curCarIndex);
	}

	void ShowCar (int index) {
		foreach (GameObject _car in cars){
			_car.SetActive(false);
		}
		cars[index].SetActive(true);
		CheckCarLock();
	}
	
	void CheckCarLock () {
		// A locked car counts as open when its "Car<index>Open" key is 1, e.g. Car2Open for index
		// 2; a car not locked in its component is never checked against the key.
		CarLocked _tmpCar = cars[curCarIndex].GetComponent<CarLocked>();
		if (_tmpCar.carLocked){
			int _tmpValue = PlayerPrefs.GetInt("Car" + curCarIndex + "Open", 0);
			if (_tmpValue == 1){
				_tmpCar.carLocked = false;
			}else{
				_tmpCar.carLocked = true;
			}
		}
		
		if (_tmpCar.carLocked){
			guiController.CarLocked(true);
			guiController.SetPrice(_tmpCar.carPrice);
		}else {
			guiController.CarLocked(false);
			CheckCarSelect();
		}
	}
	
	void CheckCarSelect () {
		if (curCarIndex == selCarIndex){
			guiController.CarSelected(true);
		}else {
			guiController.CarSelected(false);
		}
	}

	/// <summary>
	/// Deducts the price, stores the unlock key that CheckCarLock reads, and redraws so the select
	/// button appears.
	/// </summary>
	public void PlayerBuyCar (){
		int _carPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
        money.AddMoney(-_carPrice, false);
		PlayerPrefs.SetInt("Car" + curCarIndex + "Open", 1);
		cars[curCarIndex].GetComponent<CarLocked>().carLocked = false;
		ShowCar(curCarIndex);
	}
}
