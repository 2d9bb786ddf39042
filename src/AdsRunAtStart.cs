/*
 * Once, when the scene starts, marks the manager as in a menu or in game from the location and
 * asks it for an ad there; the manager's timers still decide whether one shows.
 */
using UnityEngine;

public class AdsRunAtStart : MonoBehaviour {
	
	public Location loc;
	// Use this for initialization
	void Start () {
		if (AdsManager.Instance){
			
			if (loc == Location.Garage || loc == Location.MainMenu || loc == Location.Loading){
				AdsManager.Instance.inGame = false;
			}else if (loc == Location.InGame || loc == Location.MissionEnd || loc == Location.Pause){
				AdsManager.Instance.inGame = true;
			}
			AdsManager.Instance.ShowAds(loc);
			
		}
	}
}
