/*
 * Button1 turns the first touch that begins inside its GUIElement screen rect into a click: it
 * plays a sound, shrinks and recolours the text, calls the virtual ButtonClick and restores the
 * look after clickDelay. Subclasses override ButtonClick, and some also Start, to load levels,
 * open links or ask AdsManager for ads. ButtonFinish keeps its text hidden until SetState labels
 * it for the next or restarted level.
 */
using UnityEngine;

public class Button1 : MonoBehaviour {
	
	private Rect rect;

	private bool buttonPressed;
	private int originFontSize;
	private Color originFontColor;
	
	public float clickDelay = 0.5f;
	
	private string clickSound = "click_letter";

	// Use this for initialization
	public virtual void Start () {
	
		// add audio source
		gameObject.AddComponent<AudioSource>();
		// assign an audio clip from resources
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
		
		// The rect is read once here, so later touches are tested against the area the element had
		// at start.
		rect = GetComponent<GUIElement>().GetScreenRect();
	}
	
	
	void Update () {
		if (Input.touchCount > 0){
			// Only the first finger counts, and only on the frame it touches down, so holding does
			// not repeat the click.
			if (Input.GetTouch(0).phase == TouchPhase.Began){
				Touch touch = Input.GetTouch(0);
				if (rect.Contains (touch.position)){
					ButtonClickState();
				}
			}
		}
	}
	
	private void ButtonClickState () {
		// buttonPressed blocks repeated clicks until RestoreButtonState runs clickDelay seconds
		// later; a hidden text takes no clicks.
		if (guiText && guiText.enabled && !buttonPressed){
			// play audio
			GetComponent<AudioSource>().Play();
	
			originFontSize = guiText.fontSize;
			// The pressed text is drawn 5% smaller, e.g. size 40 becomes 38.
			guiText.fontSize = Mathf.RoundToInt(GetComponent<GUIText>().fontSize  * 0.95f);
	
			originFontColor = guiText.color;
			guiText.color = new Color (255,0,0);
	
	
			buttonPressed = true;
			
			ButtonClick();
			
			Invoke("RestoreButtonState", clickDelay);
		}
	}
	
	private void RestoreButtonState () {
		
		guiText.fontSize = originFontSize;
		guiText.color = originFontColor;
		buttonPressed = false;
	}
	
	public virtual void ButtonClick () {
		
	}
}


public class ButtonFinish : Button1 {
	
	private Transform pausedT;
	
	/// <summary>
	/// The text stays hidden until SetState is called.
	/// </summary>
	void Awake(){
		 
		guiText.enabled = false;
		
		InitGO();
	}
	
	private void InitGO(){
		// If no object named Paused exists, Find returns null and reading transform throws; the
		// catch logs a warning so the button still wakes.
		try{
			pausedT = GameObject.Find("Paused").transform;
		}catch{
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
	}
	
	/// <summary>
	/// Loads the preview scene whatever label SetState gave.
	/// </summary>
	public override void ButtonClick () {
		
		Application.LoadLevel("preview");
		
	}	
	
	public void SetState (State state){
		guiText.enabled = true;
		if (state == State.Next){
			guiText.text = "Next Level";
		}
		if (state == State.Restart){
			guiText.text = "Restart Level";
			Invoke ("ShowPause",1);
		}
	}
	
	void ShowPause () {
	}
	
}

public class CancelRace : Button1 {
	
	public override void ButtonClick () {
	}	
}


public class Continue : Button1 {
	
	private Transform pausedT;
	private Paused paused;
	void Awake(){
		InitGO();
	}
	
	private void InitGO(){
		try{
			pausedT = GameObject.Find("Paused").transform;
		}catch{
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
	}
	
	public override void ButtonClick () {
		
	}	
}


public class GoGooglePlay : Button1 {
	public string googlePlayLink;
	
	public override void ButtonClick () {
		if (googlePlayLink != null && !googlePlayLink.Equals(string.Empty)){
			Application.OpenURL(googlePlayLink);
		}else{
			Debug.LogWarning("Google Play Link is not define");
		}
	}
}

public class LoadLevel : Button1 {
	
	public string levelName;
	
	public override void ButtonClick () {
		// Audio and time are unpaused before loading, so a level left from a paused state starts
		// running.
		AudioListener.pause = false; 
		Time.timeScale = 1.0f;
		if (levelName != null && !levelName.Equals(string.Empty)){
			Application.LoadLevel (levelName);
		}else{
			Debug.LogWarning("Level Scene not setup");
		}
	}
}

public class MoreApps : Button1 {
	
	/// <summary>
	/// base.Start runs first to add the AudioSource and read the screen rect that clicks depend on.
	/// </summary>
	public override void Start () {
	
		// add audio source
		base.Start();
		
		if (AdsManager.Instance){
			AdsManager.Instance.ShowAds(Location.MainMenu);
		}
	}
	
	public override void ButtonClick () {
		if (AdsManager.Instance){
			AdsManager.Instance.ShowMoreGames();
		}
	}
}



public class RemoveAds : Button1 {
	
	/// <summary>
	/// The empty override skips Button1.Start, so this button gets no AudioSource and no screen
	/// rect.
	/// </summary>
	public override void Start () {
		
	}
	
	public override void ButtonClick () {
		
	}
}


public class RestartRace : Button1 {
	
	public override void ButtonClick () {
	}	
}

public class StartMission : Button1 {
	
	public override void ButtonClick () {
	}	
	
}

public enum State { Next, Restart }
