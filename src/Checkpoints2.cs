using UnityEngine;

public class Checkpoints2 : MonoBehaviour {
	
	private Transform[] checkpoints;
	private GameObject main;
	private GameController gameCtrl;
	
	private int checkpointsCount = 0;
	private int currentCheckpointNum = 0;
	
	// NEW PRIZE MONEY SYSTEM
	private int[] prizeMoney = new int[] {100, 
		200, 250, 500, 
		750, 900, 1000, 1250, 
		1500, 1750, 2000, 2250, 
		2500, 2750, 3000, 3250, 
		3500, 3750, 4000, 4250, 
		4500, 4750, 5000, 5250, 
		5500, 5750, 6000, 10000 };
	
	void Awake() {
		
		main = GameObject.FindGameObjectWithTag("MAIN");
		gameCtrl = main.GetComponent<GameController>();
		
	}
	
	// Use this for initialization
	void Start () {
		
	
		checkpoints = new Transform[transform.childCount];
		int i = 0;
		foreach (Transform check in transform){
			checkpoints[i++] = check;
		}
		
		// Only direct children count as checkpoints, and each lap expects all of them.
		checkpointsCount = i;
	}
	
	
	public void CheckpointTriggered(){
		
		//next time player will reach next checkpoint; past the end of the list the last prize is paid
		int rewardAmount = prizeMoney[Mathf.Min(currentCheckpointNum++, prizeMoney.Length - 1)];
		
		gameCtrl.PlayerReward( rewardAmount );
		
		// After the first lap the checkpoints come back 2.5 seconds later; the second full pass
		// ends the race.
		if (currentCheckpointNum == checkpointsCount){
			Invoke ("SecondLap", 2.5f);
		}else if (currentCheckpointNum == checkpointsCount*2){
			gameCtrl.PlayerTakeAllCheckpoints();
		}
	}
	
	void SecondLap (){
		foreach (Transform check in checkpoints){
			check.gameObject.SetActive(true);
		}
	}
}
