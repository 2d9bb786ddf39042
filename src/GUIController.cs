/*
 * Drives the GUIText-based race HUD: timer, mission status text, win label and the pause and
 * time-out menus. It pauses by setting Time.timeScale to 0 and pausing the AudioListener. RaceOver
 * arrives by message, e.g. from the finish trigger, and leads to MissionComplete.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {

	public Transform pedals;
	public Transform menuPause;
	public Transform menuTimeIsOut;
	public Transform countdown;
	public Transform timerT;
    public Transform missionStatus;
    public Transform buttonFinishT;
    public Transform brief;
    public Transform labelYouWinT;
    public Transform moneyT;
    public GUIText briefText;
    public GUITexture briefPic;

    string   prefaceStr;
    string   epilogueStr;
    float    delayBetweenMissions = 10f;

	/// <summary>
	/// Reached through SendMessage by name, so it must keep this exact name even though nothing in
	/// this class calls it.
	/// </summary>
	void RaceOver (){
		MissionComplete();
    }

	public void SetTimer ( float outTime  ){
        timerT.gameObject.SetActive(true);
		Timer _timer = timerT.gameObject.GetComponent<Timer>();
		_timer.InitRaceTime(outTime);
	}
	
	public void MissionComplete (){
		Timer _timer = timerT.gameObject.GetComponent<Timer>();
		if (_timer.GetTime() > 0)
			_timer.SaveTime();
        ShowWinLabels();
        // HideWinLabels runs five seconds later and hides the win label together with the timer
        // and the mission status.
        Invoke("HideWinLabels", 5f);
	}

    public void ShowWinLabels (){
        labelYouWinT.gameObject.SetActive(true);
    }

    public void HideWinLabels (){
        labelYouWinT.gameObject.SetActive(false);
		timerT.gameObject.SetActive(false);
		missionStatus.gameObject.SetActive(false);
    }

	public void  Unpaused (){
		AudioListener.pause = false;
		Time.timeScale = 1;
		// Iterating a Transform visits its direct children, so every child of the pause menu is
		// toggled while the parent's own state is left as it is.
		foreach (Transform trans in menuPause)
			trans.gameObject.SetActive(false);
		pedals.gameObject.SetActive(true);
	}
	
	public void  Paused (){
		AudioListener.pause = true;
		Time.timeScale = 0;
		foreach (Transform trans in menuPause)
			trans.gameObject.SetActive(true);
		pedals.gameObject.SetActive(false);
	}

	/// <summary>
	/// With both parts empty the status is cleared; otherwise it starts at zero, e.g. "Coins 0 of
	/// 5". Call this before UpdateMissionStatus, which reuses both stored parts; unset parts join
	/// as empty text.
	/// </summary>
	public void  SetMissionString (  string preface ,   string epilogue  ){
        this.prefaceStr = preface;
        this.epilogueStr = epilogue;
        if (prefaceStr.Equals(string.Empty) && epilogueStr.Equals(string.Empty))
        {
			missionStatus.gameObject.guiText.text = string.Empty;
        }
        else
        {
            missionStatus.gameObject.guiText.text = prefaceStr + " 0 " + epilogueStr;
        }
	}

    public void SetMissionString (string message)
    {
        missionStatus.gameObject.guiText.text = message;
    }

	public void  HideBrief ( bool accept  ){
	}
	
	void  AudioListenerUnpause (){
		AudioListener.pause = false;
	}

	public void  ShowStartMissionButton (){
	}
	
	void ShowStartMissionBtn (){
	}

    public void UpdateMissionStatus (string value)
    {
        missionStatus.gameObject.guiText.text = prefaceStr + " " + value + " " + epilogueStr;
    }

    public void StartCountdown()
    {
        countdown.gameObject.SetActive(true);
    }

    public void ShowMissionTimeIsOut()
    {
        AudioListener.pause = true;
		Time.timeScale = 0;
		pedals.gameObject.SetActive(false);
        menuTimeIsOut.gameObject.SetActive(true);
    }

    public void HideMissionTimeIsOut()
    {
        AudioListener.pause = false;
		Time.timeScale = 1;
		pedals.gameObject.SetActive(true);
        menuTimeIsOut.gameObject.SetActive(false);
    }

    public void ShowMoney(string money, Color color)
    {
    }

    public void ShowMoney(string money)
    {
    }
}
