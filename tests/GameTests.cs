/*
 * Gameplay tests that start the game scene, send keys, trigger entries and method calls through
 * the command runner, then check positions, which objects are active, the time scale and the money
 * label.
 */
using UnityEngine;
using Xunit;

public class GameTests : GameRun {

	[Fact]
	public void ChosenCarStartsAtStartPointFollowedByArrowAndCameras () {
		// Index 1 picks Car1, so Car0 and Car2 stay inactive and the followers are placed from
		// Car1's start position: arrow 20 up, map camera 50 up.
		PlayerPrefs.SetInt("SelectedCarIndex", 1);
		Play("game");
		Vector3 car = Obj("Car1").transform.position;
		Assert.False(Active("Car0"));
		Assert.False(Active("Car2"));
		Assert.Equal(Obj("StartPoint").transform.position, car);
		Assert.Equal(car + Vector3.up * 20, Obj("CarArrow").transform.position);
		Assert.Equal(car, Obj("Camera").transform.position);
		Assert.Equal(car + Vector3.up * 50, Obj("MapCamera").transform.position);
		Assert.Equal(1, Time.timeScale);
		Assert.True(AdsManager.Instance.inGame);
	}

	[Fact]
	public void PlayerWalksFromTheEntranceAndDrivesOnWithTheLastCamera () {
		Play("game");
		// ChangeCamera switches to the driver camera before Q leaves the car; after E that driver
		// camera, not the chase camera, is back on.
		Run("call MAIN ChangeCamera", "key Q");
		GameObject walker = Obj("PlayerFPS(Clone)");
		Assert.True(walker.activeSelf);
		Assert.Equal(Obj("CarEntrance").transform.position, walker.transform.position);
		Assert.False(Active("DriverCamera"));
		Assert.False(Active("Pedals"));
		Assert.False(Obj("MAIN").GetComponent<CarDriving>().driving);
		Assert.Same(walker, Obj("Enemy0").GetComponent<Enemy>().target);
		Run("enter CarEntrance PlayerFPS(Clone)");
		Assert.True(Active("EnterExitBtn"));
		Run("key E");
		Assert.False(walker.activeSelf);
		Assert.True(Active("DriverCamera"));
		Assert.False(Active("ChaseCamera"));
		Assert.True(Obj("MAIN").GetComponent<CarDriving>().driving);
	}

	[Fact]
	public void PlayerGetsInOnlyInsideTheEntrance () {
		Play("game");
		Run("key Q", "key E");
		Assert.True(Obj("PlayerFPS(Clone)").activeSelf);
		// E pressed outside the entrance, or after leaving its trigger, keeps the walker out and
		// hides the button again.
		Run("enter CarEntrance PlayerFPS(Clone)", "exit CarEntrance PlayerFPS(Clone)", "call MAIN EnterExitCar");
		Assert.True(Obj("PlayerFPS(Clone)").activeSelf);
		Assert.False(Active("EnterExitBtn"));
	}

	[Fact]
	public void PauseStopsTimeSoundWalkerAndGunRestartsAndLeaves () {
		Play("game");
		Run("key Q", "key Escape");
		GameObject walker = Obj("PlayerFPS(Clone)");
		// Paused time is checked as below 0.001 rather than exactly 0.
		Assert.True(Time.timeScale < 0.001f);
		Assert.True(AudioListener.pause);
		Assert.True(Active("PauseGUI"));
		Assert.False(walker.GetComponent<FPSInputController>().enabled);
		Assert.False(walker.GetComponent<Gun>().Active);
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("PauseGUI"));
		Assert.True(walker.GetComponent<Gun>().Active);
		Run("call MAIN OnRestartBtn");
		Assert.Equal(1, Shown("ad: chartboost interstitial"));
		// Two "scene game" lines: the first load and the restart.
		Assert.Equal(2, Shown("scene game"));
		Run("call MAIN OnMenuBtn");
		Assert.Equal("menu", Host.SceneName);
	}

	[Fact]
	public void StatisticsStopTimeAndPauseWaitsUntilTheyClose () {
		Play("game");
		Run("key Y", "key Escape");
		Assert.True(Active("StatisticPanel"));
		Assert.True(Time.timeScale < 0.001f);
		Assert.False(Active("PauseGUI"));
		Run("call MAIN OnCloseStatistic");
		Assert.False(Active("StatisticPanel"));
		Assert.Equal(1, Time.timeScale);
		// Pausing first, then opening and closing the statistics, keeps time stopped and the pause
		// panel shown.
		Run("key Escape", "key Y", "call MAIN OnCloseStatistic");
		Assert.True(Time.timeScale < 0.001f);
		Assert.True(Active("PauseGUI"));
	}

	[Fact]
	public void DriverCameraSitsAtTheDriverPointAndHidesTheDriver () {
		Play("game");
		Run("call MAIN ChangeCamera", "wait 0.02");
		Assert.Equal(Obj("DriverPoint").transform.position, Obj("DriverCamera").transform.position);
		Assert.False(Active("ChaseCamera"));
		Assert.False(Active("Driver"));
		Run("call MAIN ChangeCamera");
		Assert.False(Active("DriverCamera"));
		Assert.True(Active("ChaseCamera"));
		Assert.True(Active("Driver"));
		Assert.Equal(Obj("Camera").transform.position + Vector3.up * 70, Obj("GPSArrow").transform.position);
	}

	[Fact]
	public void CubesPayTheirPrizeComeBackAfterALapAndPauseAfterTwo () {
		Play("game");
		// The second entry into Cube0 pays nothing: money is 100 and the click sound plays once.
		Run("enter Cube0 Car0", "enter Cube0 Car0");
		GameObject message = Obj("FloatingMessage(Clone)");
		Assert.Equal("100", Money());
		Assert.Equal("+100", message.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(1, Shown("sound click_word"));
		Run("wait 1");
		Assert.False(Active("Cube0"));
		Assert.True(message.transform.localPosition.y > 90);
		Assert.True(message.GetComponent<UnityEngine.UI.Text>().color.a < 0.05f);
		Run("wait 1.1");
		// After 2.1 s in all the floating message has been destroyed, so it tests false.
		Assert.False(message);
		Run("enter Cube1 Car0", "enter Cube2 Car0", "wait 2.6");
		// Cube1 and Cube2 together add 450, taking 100 to 550; the second lap's three cubes add
		// 2150, reaching 2700.
		Assert.Equal("550", Money());
		Assert.True(Active("Cube0"));
		Run("enter Cube0 Car0", "enter Cube1 Car0", "enter Cube2 Car0", "wait 4.9");
		Assert.Equal("2700", Money());
		// The pause screen appears between 4.9 and 5.1 s after the last cube of the second lap.
		Assert.False(Active("PauseGUI"));
		Run("wait 0.2");
		Assert.True(Active("PauseGUI"));
		// Switching Gold off and on brings Gold0 back, although Gold0 itself was switched off
		// first.
		Run("call Gold0 SetActive false", "call Gold SetActive false", "call Gold SetActive true");
		Assert.True(Active("Gold0"));
	}

	[Fact]
	public void ALongTrackPaysTheLastPrizePastTheListAndStillEnds () {
		Play("start");
		Run("load game");
		// Twelve more cubes, Cube3 to Cube14, go under Checkpoints so each lap enters 15 cubes.
		for (int i = 3; i < 15; i++){
			GameObject cube = new GameObject("Cube" + i);
			cube.transform.SetParent(Obj("Checkpoints").transform, false);
			cube.AddComponent<Collider>();
			cube.AddComponent<CheckCube>();
		}
		for (int lap = 0; lap < 2; lap++){
			for (int i = 0; i < 15; i++) Run("enter Cube" + i + " Car0");
			Run("wait 2.6");
		}
		Assert.Equal("106200", Money());
		Run("wait 2.5");
		Assert.True(Active("PauseGUI"));
	}
}
