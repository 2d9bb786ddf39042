/*
 * Counts down from count seconds on a GUIText, then shows GoText, starts the race timer, lets
 * physics move the Player rigidbody and hides itself after disableTextTime. Re-enabling restarts
 * the countdown.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {
	public Timer timer;
	
	private float timeLeft;
	private bool stopTimer;
	public float count = 4;
	public string GoText="GO !!!";
	public float disableTextTime = 2;
	
	void OnEnable (){
		timeLeft = count;
		stopTimer = false;
	}
	
	// Update is called once per frame
	void Update (){
		if (!stopTimer){
			timeLeft -= Time.deltaTime;
			// ToString("0") rounds, so with count 4 the text reads 4, 3, 2, 1 and switches to
			// GoText at 0.5 seconds left.
			if (timeLeft > 0.5f){
				guiText.text = timeLeft.ToString("0");
			}else{
				guiText.text = GoText;
				stopTimer = true;
				
				timer.StartTimer();
				
				//PLAYER CAN DRIVE NOW
				GameObject pc = GameObject.FindGameObjectWithTag("Player");
				pc.rigidbody.isKinematic = false;
				
				//disable text
				Invoke ("DisableText", disableTextTime);
			}
		}
	}
	
	void DisableText (){
		gameObject.SetActive(false);
	}
}
