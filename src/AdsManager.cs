/*
 * Chooses ad network ids for the selected store in Start, then shows interstitial and rewarded
 * video ads from AdColony, Unity Ads and Chartboost through one persistent instance. Other scripts
 * set inGame and call ShowAds with a screen location. Update counts down a separate menu or
 * in-game timer, and ShowAds acts only once the timer for the current mode has run out. Menu and
 * garage interstitials rotate through the three networks with fallbacks, while other locations use
 * Chartboost directly. ShowAdsReward keeps its own rotation, and each network's completion
 * callback ends in RewardUser.
 */
using UnityEngine;


public class AdsManager : MonoBehaviour {
	
	public string bundleVersion;
	
	public string adcolonyAppId_GP;
	public string adcolonyZone_GP;
	public string adcolonyZoneV4VC_GP; 
	
	public string adcolonyAppId_Amazon;
	public string adcolonyZone_Amazon;
	public string adcolonyZoneV4VC_Amazon;
	
	public string adcolonyAppId_AppStore;
	public string adcolonyZone_AppStore;
	public string adcolonyZoneV4VC_AppStore;
	
	[Space(5)]
	public string unityadsGameId_GP;
	public string unityadsZoneV4VC_GP;
	
	public string unityadsGameId_AppStore;
	public string unityadsZoneV4VC_AppStore;
	
	[Space(5)]
	public bool adsInMainMenu;
	public bool adsInGarage;
	public bool adsInLoading;
	public bool adsAtPause;
	public bool adsAtMissionEnd;
	public bool adsInGame = false;
	
	public float delayBetweenAdsInMenu; //seconds
	public float delayBetweenAdsInGame; //seconds
	
	public Market market;
	
	public bool autoLoadNextScene;
	public string levelName;
	
	/// <summary>
	/// Network tried first for menu and garage interstitials. It starts at AdColony, the enum's
	/// zero value, and is advanced by ResetAdsTimer.
	/// </summary>
	private Ads curAdsId;
	/// <summary>
	/// Separate rotation for rewarded videos, advanced on every ShowAdsReward call whether or not
	/// an ad was shown.
	/// </summary>
	private Ads curAdsV4VCId;
	
	/// <summary>
	/// Working ids copied from the per-store fields in Start; for Amazon the Unity Ads pair stays
	/// null.
	/// </summary>
	private string adcolonyAppId;
	private string adcolonyZone;
	private string adcolonyZoneV4VC;
	private string unityadsGameId;
	private string unityadsZoneV4VC;
	
	/// <summary>
	/// Set by Update once the matching countdown drops below zero, and cleared again by
	/// ResetAdsTimer or didDisplayInterstitial.
	/// </summary>
	private bool itsTimeToShowAdsInMenu = false; 
	private float timeToShowAdsDelayInMenu = 0;
	
	private bool itsTimeToShowAdsInGame = false; 
	private float timeToShowAdsDelayInGame = 0;
	
	/// <summary>
	/// Chooses which of the two countdowns Update runs and which flag ShowAds checks;
	/// AdsPeriodically and AdsRunAtStart set it from their location.
	/// </summary>
	[HideInInspector] public bool inGame = false;
	
	private string pubLink = "https://play.google.com/store/apps/developer?id=Calbetor%20Games";
	
	public static AdsManager Instance {get; private set;}

	// Use this for initialization
	void Awake () {
	
		// A manager already exists, so this duplicate is removed at once; the first one is kept
		// across scene loads.
		if (Instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			Instance = this;
		}
	}
	
	/// <summary>
	/// Handlers are attached while enabled and removed in OnDisable, so the static Chartboost
	/// events do not keep calling a disabled manager.
	/// </summary>
	void OnEnable(){
		
		// Listen to all impression-related events
		ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}
	
	void OnDisable(){

		// Remove event handlers
		ChartboostSDK.Chartboost.didCloseInterstitial -= didCloseInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial -= didClickInterstitial;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		
	}
	
	// Use this for initialization
	void Start () {
	
		// Routes AdColony reward results to OnV4VCResult, which rewards the player only on
		// success.
		AdColony.OnV4VCResult = OnV4VCResult;
		
		switch (market){
			case Market.GooglePlay:
			
				adcolonyAppId = adcolonyAppId_GP;
				adcolonyZone = adcolonyZone_GP;
				adcolonyZoneV4VC = adcolonyZoneV4VC_GP;
				
				unityadsGameId = unityadsGameId_GP;
				unityadsZoneV4VC = unityadsZoneV4VC_GP;
				
				break;
				
			// Only AdColony ids are set for Amazon; MarketUsingUnityAds is false for this store,
			// so the unset Unity Ads ids are never read.
			case Market.Amazon:
			
				adcolonyAppId = adcolonyAppId_Amazon;
				adcolonyZone = adcolonyZone_Amazon;
				adcolonyZoneV4VC = adcolonyZoneV4VC_Amazon;
				
				break;
				
			case Market.AppStore:
			
				adcolonyAppId = adcolonyAppId_AppStore;
				adcolonyZone = adcolonyZone_AppStore;
				adcolonyZoneV4VC = adcolonyZoneV4VC_AppStore;
				
				unityadsGameId = unityadsGameId_AppStore;
				unityadsZoneV4VC = unityadsZoneV4VC_AppStore;
				
				break;
		}
		
		// Unity Ads is initialized only for stores that use it and only when a game id was
		// entered; AdColony likewise needs an app id and gets both its interstitial and reward
		// zones.
		if (MarketUsingUnityAds()){
			if (unityadsGameId != null && !unityadsGameId.Equals(string.Empty)){
				UnityEngine.Advertisements.Advertisement.Initialize (unityadsGameId);
			}
		}
		
		if (adcolonyAppId != null && !adcolonyAppId.Equals(string.Empty)){
			AdColony.Configure(bundleVersion, 
								adcolonyAppId,
								new string[]{adcolonyZone, adcolonyZoneV4VC});
		}
		// The first menu ad becomes due after half the usual delay, e.g. delayBetweenAdsInMenu of
		// 60 makes it eligible after 30 seconds; the first in-game ad waits the full delay.
		timeToShowAdsDelayInMenu = delayBetweenAdsInMenu * 0.5f;
		timeToShowAdsDelayInGame = delayBetweenAdsInGame;
		if (autoLoadNextScene){
			Application.LoadLevel(levelName);
		}
		
		inGame = false;
	}
	
	/// <summary>
	/// Only the countdown for the current mode runs while the other is paused; a flag, once set,
	/// stays set until an ad resets the timers.
	/// </summary>
	void Update(){
		
		if (!inGame){
			if (!itsTimeToShowAdsInMenu){
				timeToShowAdsDelayInMenu -= Time.deltaTime;
				if (timeToShowAdsDelayInMenu < 0){
					itsTimeToShowAdsInMenu = true;
				}
			}
		}
		
		if (inGame){
			if (!itsTimeToShowAdsInGame){
				timeToShowAdsDelayInGame -= Time.deltaTime;
				if (timeToShowAdsDelayInGame < 0){
					itsTimeToShowAdsInGame = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Shows a Chartboost interstitial without checking timers or location switches and without
	/// advancing the rotation.
	/// </summary>
	public void ShowAdsNow (){
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		
	}
	
	public void ShowAds(Location loc){
		
		// An ad is due only when the current mode's timer has expired, e.g. with inGame false only
		// itsTimeToShowAdsInMenu matters; each location also needs its own switch turned on.
		if ((itsTimeToShowAdsInMenu && !inGame) || (itsTimeToShowAdsInGame && inGame)){
			switch (loc){
				
				case Location.MainMenu:
				if (adsInMainMenu){
					ShowThreeAdsType();
				}
				break;
				
				case Location.Garage:
				if (adsInGarage){
					ShowThreeAdsType();
				}
				break;
			
				// Chartboost-only locations do not call ResetAdsTimer; their timers restart in
				// didDisplayInterstitial once Chartboost reports a display, and the rotation index
				// stays put.
				case Location.Loading:
				if (adsInLoading){
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				}
				break;
				
				case Location.Pause:
				if (adsAtPause){
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				}
				break;
				
				case Location.MissionEnd:
				if (adsAtMissionEnd){
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				}
				break;
				case Location.InGame:
				if (adsInGame){
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Tries the network at curAdsId first, then the next one, then Chartboost: AdColony needs an
	/// available video in its zone, and Unity Ads needs a Unity Ads store and a ready ad. The
	/// Chartboost case has no fallback.
	/// </summary>
	private void ShowThreeAdsType(){
		switch (curAdsId){
			case Ads.AdColony:
				if (AdColony.IsVideoAvailable(adcolonyZone)){
					AdColony.ShowVideoAd(adcolonyZone);
				}else if (MarketUsingUnityAds() && UnityEngine.Advertisements.Advertisement.IsReady()){
					UnityEngine.Advertisements.Advertisement.Show();
				}else{
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				}
			break;
			
			case Ads.UnityAds:
				if (MarketUsingUnityAds() && UnityEngine.Advertisements.Advertisement.IsReady()){
					UnityEngine.Advertisements.Advertisement.Show();
				}else if (AdColony.IsVideoAvailable(adcolonyZone)){
					AdColony.ShowVideoAd(adcolonyZone);			
				}else{
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				}
			break;
			
			case Ads.Chartboost:
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			break;

		}//switch		
		// Runs whichever branch was taken, so the next menu or garage ad starts with the following
		// network and both timers restart from their full delays.
		ResetAdsTimer();
	}
	
	public void ShowMoreGames(){
		if (market == Market.GooglePlay){
			Application.OpenURL(pubLink);
		}
	}
	
	//==================== R E W A R D
	public bool ShowAdsReward(){
		
		
		// True means some network was asked to play a rewarded video; the reward arrives later
		// through OnV4VCResult, HandleShowResult or didCompleteRewardedVideo. Each case tries its
		// own network first and then the other two, e.g. UnityAds falls back to AdColony, then
		// Chartboost.
		bool adsAvailable = false;
		switch (curAdsV4VCId){
			case Ads.AdColony:
				if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)){
					adsAvailable = true;
					AdColony.OfferV4VC(true, adcolonyZoneV4VC);
					// When another network plays, a Chartboost rewarded video is cached if none is
					// held, so Chartboost can serve as the fallback on a later call.
					if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
						ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else if (MarketUsingUnityAds() && 
						UnityEngine.Advertisements.Advertisement.IsReady(unityadsZoneV4VC)){
							adsAvailable = true;
						UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
						options.resultCallback = HandleShowResult;
						UnityEngine.Advertisements.Advertisement.Show(unityadsZoneV4VC, options);
						if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
							ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default)){
					adsAvailable = true;
					ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else{
					// Nothing can play now, but a Chartboost video is still requested for a later
					// call and false is returned.
					if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
						ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
					
					adsAvailable = false;
				}
			break;
			
			case Ads.UnityAds:
				if (MarketUsingUnityAds() && 
						UnityEngine.Advertisements.Advertisement.IsReady(unityadsZoneV4VC)){
							adsAvailable = true;
						UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
						options.resultCallback = HandleShowResult;
						UnityEngine.Advertisements.Advertisement.Show(unityadsZoneV4VC, options);
						if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
							ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)){
					adsAvailable = true;
					AdColony.OfferV4VC(true, adcolonyZoneV4VC);
					if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
						ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default)){
					adsAvailable = true;
					ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else{
					if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
						ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
					
					adsAvailable = false;
				}
				break;
				
			case Ads.Chartboost:
				if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default)){
					adsAvailable = true;
					ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else 
				
				if (MarketUsingUnityAds() && 
						UnityEngine.Advertisements.Advertisement.IsReady(unityadsZoneV4VC)){
							adsAvailable = true;
						UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
						options.resultCallback = HandleShowResult;
						UnityEngine.Advertisements.Advertisement.Show(unityadsZoneV4VC, options);
						if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
							ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else if (AdColony.IsV4VCAvailable(adcolonyZoneV4VC)){
					adsAvailable = true;
					AdColony.OfferV4VC(true, adcolonyZoneV4VC);
					if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
						ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
				}else{
					if(!ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
						ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
					
					adsAvailable = false;
				}
				break;	
		}//switch
		
		// Advances even when nothing was shown, so successive calls cycle AdColony, UnityAds,
		// Chartboost and then wrap back to AdColony.
		curAdsV4VCId = curAdsV4VCId + 1;
		if (curAdsV4VCId > Ads.Chartboost){ //Ads.Chartboost == 2
			curAdsV4VCId = Ads.AdColony;
		}
				
		return adsAvailable;
		
	}
	
	void RewardUser () {
        // Needs a GarageController in the loaded scene; the reward itself is handled by its
        // FreeCoinsReward.
        GarageController gc = FindObjectOfType<GarageController>();
        gc.FreeCoinsReward();
	}
	
	
	// V4VC Reward callback:
	void OnV4VCResult(bool success, string name, int amount) {
        // The name and amount AdColony reports are ignored; every successful view gives the same
        // reward.
        if (success) {
            // Reward your user:
            RewardUser();
        }
    }
	
	void didCloseInterstitial(ChartboostSDK.CBLocation location) {
	}
	
	/// <summary>
	/// Any Chartboost interstitial, whichever path requested it, clears both due flags and restarts
	/// both countdowns from their full delays.
	/// </summary>
	void didDisplayInterstitial(ChartboostSDK.CBLocation location) {
		itsTimeToShowAdsInMenu = false;
		itsTimeToShowAdsInGame = false;
		
		timeToShowAdsDelayInMenu = delayBetweenAdsInMenu;
		timeToShowAdsDelayInGame = delayBetweenAdsInGame;
	}
	
	void didClickInterstitial(ChartboostSDK.CBLocation location) {
	}
	
	/// <summary>
	/// The reward amount Chartboost passes is ignored; completion alone triggers RewardUser.
	/// </summary>
	void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward) {
		
		RewardUser();
		
	}
	
	void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
	}
	
	
	//for ads rotation
	private void ResetAdsTimer(){
		
		curAdsId = curAdsId + 1;
		if (curAdsId > Ads.Chartboost){ //Ads.Chartboost == 2
			curAdsId = Ads.AdColony;
		}
		
		itsTimeToShowAdsInMenu = false; 
		itsTimeToShowAdsInGame = false; 
		
		timeToShowAdsDelayInMenu = delayBetweenAdsInMenu;
		timeToShowAdsDelayInGame = delayBetweenAdsInGame;
	}
	
	private bool MarketUsingUnityAds(){
		
		if (market == Market.GooglePlay || 
			market == Market.AppStore){
				return true;
		}
				
		return false;
	}
	
	/// <summary>
	/// Only Finished grants the reward; skipped or failed Unity Ads videos are just logged.
	/// </summary>
	void HandleShowResult (UnityEngine.Advertisements.ShowResult result){
        switch (result)
        {
        case UnityEngine.Advertisements.ShowResult.Finished:
            Debug.Log("The ad was successfully shown.");
            RewardUser();
            break;
        case UnityEngine.Advertisements.ShowResult.Skipped:
            Debug.Log("The ad was skipped before reaching the end.");
            break;
        case UnityEngine.Advertisements.ShowResult.Failed:
            Debug.LogError("The ad failed to be shown.");
            break;
        }
    }
}

public enum Location { MainMenu, Garage, Loading, Pause, MissionEnd, InGame }

public enum Market { GooglePlay, Amazon, AppStore }

// the rotation wraps after Chartboost, so it stays last
public enum Ads { AdColony, UnityAds, Chartboost }
