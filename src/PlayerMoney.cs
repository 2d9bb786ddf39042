using UnityEngine;

// the player's money, kept in PlayerPrefs so the garage and the game share it
public class PlayerMoney : MonoBehaviour {

	private string moneyKey = "PlayerMoney";

	void Start () {
		ShowMoney(false, 0);
	}

	public int GetMoney () {
		return PlayerPrefs.GetInt(moneyKey, 0);
	}

	// a negative amount spends
	public void AddMoney (int amount, bool flash) {
		PlayerPrefs.SetInt(moneyKey, GetMoney() + amount);
		ShowMoney(flash, amount);
	}

	// show the sum through the gui controller on this object, green for a gain, red for a cost
	void ShowMoney (bool flash, int amount) {
		string sum = GetMoney().ToString();
		Color clr = amount > 0 ? Color.green : Color.red;
		GUIController2 gameGui = GetComponent<GUIController2>();
		GarageGUIController garageGui = GetComponent<GarageGUIController>();
		if (gameGui){
			if (flash) gameGui.ShowMoney(sum, clr); else gameGui.ShowMoney(sum);
		}
		if (garageGui){
			if (flash) garageGui.ShowMoney(sum, clr); else garageGui.ShowMoney(sum);
		}
	}
}
