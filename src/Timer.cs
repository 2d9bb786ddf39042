using UnityEngine;

// race timer: counts the time left down and shows it as minutes:seconds
public class Timer : MonoBehaviour {

	private float timeLeft;
	private bool running;

	public void InitRaceTime (float raceTime) {
		timeLeft = raceTime;
		ShowTime();
	}

	public void StartTimer () {
		running = true;
	}

	public float GetTime () {
		return timeLeft;
	}

	public void SaveTime () {
		PlayerPrefs.SetFloat("RaceTime", timeLeft);
	}

	void Update () {
		if (running){
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0){
				timeLeft = 0;
				running = false;
				// time is out
				GameObject.Find("GUIController").SendMessage("ShowMissionTimeIsOut");
			}
			ShowTime();
		}
	}

	void ShowTime () {
		int seconds = Mathf.CeilToInt(timeLeft);
		guiText.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}
}
