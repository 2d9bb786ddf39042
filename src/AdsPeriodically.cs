/*
 * Calls AdsManager.ShowAds for a fixed location each time a repeating countdown expires, and on
 * start tells the manager whether this scene counts as in-game.
 */
using UnityEngine;

public class AdsPeriodically : MonoBehaviour {
	
	public bool showImmediate = false;
	
	public float timeToShowAds; //seconds
	private float initTimeToShowAds = 0;
	
	public Location loc;
	
	// Use this for initialization
	void Start () {
		initTimeToShowAds = timeToShowAds;
		
		// Only the first wait is cut to 5 seconds; later rounds restart from the saved interval.
		if (showImmediate){
			timeToShowAds = 5.0f;
		}
		
		if (AdsManager.Instance){
			if (loc == Location.Garage || loc == Location.MainMenu || loc == Location.Loading){
				AdsManager.Instance.inGame = false;
			}else if (loc == Location.InGame || loc == Location.MissionEnd || loc == Location.Pause){
				AdsManager.Instance.inGame = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		timeToShowAds -= Time.deltaTime;
		if (timeToShowAds < 0){
		
			if (AdsManager.Instance){
				AdsManager.Instance.ShowAds(loc);
			}
			
			timeToShowAds = initTimeToShowAds;
		}
	}
}
