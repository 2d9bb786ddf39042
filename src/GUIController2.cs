/*
 * Controls the uGUI in-game HUD: pause panel, car controls, enter/exit button, money text and
 * floating messages. Awake caches the money Text and its starting colour, which the colour flash
 * restores.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GUIController2 : MonoBehaviour {

	public GameObject pauseGUI;
	public GameObject pedalsGUI;
	public GameObject buttonsGUI;
	public GameObject enterExitBtn;
    public GameObject changeCamBtn;
	public GameObject btnPause;
    public GameObject statisticPanel;
	public GameObject messagesGUI;

	public GameObject money;
	public GameObject floatingMessages;

	public Text score;
	Text moneyTxt;
	Color moneyColor;

    void Awake ()
    {
		moneyTxt = money.GetComponent<Text>();
		moneyColor = moneyTxt.color;
	}

	public void Pause (bool pause, bool showCarControls){
		pauseGUI.SetActive(pause);
		btnPause.SetActive(!pause);
		buttonsGUI.SetActive(!pause);
		// When the player is on foot, the pedals and the camera button stay hidden both in and out
		// of pause.
		if (showCarControls){
			pedalsGUI.SetActive(!pause);
			changeCamBtn.SetActive(!pause);
		}else {
			pedalsGUI.SetActive(false);
			changeCamBtn.SetActive(false);
		}
		messagesGUI.SetActive(!pause);
	}

	public void ShowCarControls (bool show){
		pedalsGUI.SetActive(show);
        changeCamBtn.SetActive(show);
	}
	
	public void ShowEnterExitCarBtn (bool show){
		enterExitBtn.SetActive(show);
	}

	public void ShowMoney(string message){
		moneyTxt.text = message;
	}

	public void ShowMoney(string message, Color clr){
		moneyTxt.text = message;
		StartCoroutine("ChangeColor", clr);
	}

	/// <summary>
	/// Puts back the colour the money had at Awake, so overlapping calls do not keep a temporary
	/// colour.
	/// </summary>
	IEnumerator ChangeColor( Color clr){
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1f);
		moneyTxt.color = moneyColor;
	}

	public void ShowFloatingMessage (string msg){
		// Each call spawns a new message object. SetParent with false keeps its local layout under
		// the messages panel, and the message's own Start then centres it, floats it upward and
		// destroys it.
		GameObject message = (GameObject)Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
		message.transform.SetParent(messagesGUI.transform, false);
		message.GetComponent<Text>().text = msg;
	}
}
