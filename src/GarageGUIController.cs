/*
 * Shows garage state for GarageController: lock, price, select button or label, dialogs, money
 * text and a loading panel. Awake records the money text's colour so that colour flashes can
 * return to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GarageGUIController : MonoBehaviour {

	public GameObject selectBtn;
	public GameObject selectLbl;
	public GameObject priceLbl;
	public GameObject buyBtn;
	public GameObject lockIcon;
    public GameObject dialogBuying;
    public GameObject dialogNoMoney;
    public GameObject dialogNoVideo;
    public GameObject dialogFreeCoins;

	public Text moneyTxt;
	Color moneyColor;

    public GameObject loadingGui;

	string prefacePrice = "price : ";

	void Awake () {
		moneyColor = moneyTxt.color;
	}

	// hide/show gui items for locked car
	public void CarLocked (bool locked) {
		// The selected label is always hidden here; for an unlocked car, CarSelected runs
		// afterwards and sets it.
		selectBtn.SetActive(!locked);
		selectLbl.SetActive(false);
		priceLbl.SetActive(locked);
		buyBtn.SetActive(locked);
		lockIcon.SetActive(locked);
	}

	public void SetPrice (int price){
		// E.g. price 5000 shows "price : 5000".
		priceLbl.GetComponent<Text>().text = prefacePrice + price;
	}

	// hide select button for selected car
	public void CarSelected (bool selected){
		selectBtn.SetActive(!selected);
		selectLbl.SetActive(selected);
	}

	public void ShowDialogBuying (){
		dialogBuying.SetActive(true);
	}

    public void ShowDialogNoMoney(){
		dialogNoMoney.SetActive(true);
	}

    public void ShowDialogNoVideo(){
		dialogNoVideo.SetActive(true);
	}

    public void ShowDialogFreeCoins() {
        dialogFreeCoins.SetActive(true);
    }

    public void ShowMoney(string message)
    {
        moneyTxt.text = message;
    }

    public void ShowMoney(string message, Color clr)
    {
        moneyTxt.text = message;
        StartCoroutine("ChangeColor", clr);
    }

    IEnumerator ChangeColor(Color clr)
    {
        // Each flash restores the colour recorded in Awake after one second, so overlapping
        // flashes still end on the original colour.
        moneyTxt.color = clr;
        yield return new WaitForSeconds(1f);
        moneyTxt.color = moneyColor;
    }

    public void LoadingGUI() {
        // GarageController calls this just before loading the menu scene, so the panel shows
        // during the switch.
        loadingGui.SetActive(true);
    }
}
