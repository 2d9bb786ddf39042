/*
 * Race tests that drive GUIController's countdown, timer, checkpoint, finish and pause calls and
 * check the labels and time scale.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameRun {

	[Fact]
	public void CountdownStartsTheTimerAndTheFinishAfterAllCheckpointsWins () {
		Play("game");
		Run("call GUIController SetTimer 30", "call GUIController StartCountdown");
		Timer timer = Obj("Timer").GetComponent<Timer>();
		Assert.Equal("0:30", Obj("Timer").guiText.text);
		Run("wait 0.1");
		// The countdown shows 4 at 0.1 s, 3 at 1 s and GO at 3.6 s, when the car's rigidbody stops
		// being kinematic.
		Assert.Equal("4", Obj("Countdown").guiText.text);
		Run("wait 0.9");
		Assert.Equal("3", Obj("Countdown").guiText.text);
		Run("wait 2.6");
		Assert.Equal("GO !!!", Obj("Countdown").guiText.text);
		Assert.False(Obj("Car0").rigidbody.isKinematic);
		Run("wait 2");
		Assert.False(Active("Countdown"));
		// At 5.6 s, two seconds after GO, the 30-second timer reads 0:28.
		Assert.Equal("0:28", Obj("Timer").guiText.text);
		Run("enter RaceCheckpoint0 CarCollider", "enter RaceCheckpoint1 CarCollider", "enter RaceCheckpoint2 CarCollider", "enter Finish CarCollider");
		Assert.True(Active("YouWin"));
		// The stored race time lies from the timer's current value up to 0.1 above it.
		Assert.InRange(PlayerPrefs.GetFloat("RaceTime"), timer.GetTime(), timer.GetTime() + 0.1f);
		Run("wait 5");
		Assert.False(Active("YouWin"));
		Assert.False(Active("Timer"));
	}

	[Fact]
	public void CheckpointsCountOnlyInOrder () {
		Play("game");
		// In the order 1, 0, 2 only checkpoint 0 counts, since 1 and 2 each come before the one
		// they follow; the next 1, 2 and Finish complete the sequence and win.
		Run("enter RaceCheckpoint1 CarCollider", "enter RaceCheckpoint0 CarCollider", "enter RaceCheckpoint2 CarCollider", "enter Finish CarCollider");
		Assert.False(Active("YouWin"));
		Run("enter RaceCheckpoint1 CarCollider", "enter RaceCheckpoint2 CarCollider", "enter Finish CarCollider");
		Assert.True(Active("YouWin"));
	}

	[Fact]
	public void TimeRunsOutStopsTheGameUntilHidden () {
		Play("game");
		// With a 1 s timer, time runs out by 4.6 s, one second after GO at 3.6 s.
		Run("call GUIController SetTimer 1", "call GUIController StartCountdown", "wait 4.6");
		Assert.Equal("0:00", Obj("Timer").guiText.text);
		Assert.True(Active("TimeIsOutMenu"));
		Assert.Equal(0, Time.timeScale);
		Run("call GUIController HideMissionTimeIsOut");
		Assert.False(Active("TimeIsOutMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissionStatusAndRaceMenuAreShown () {
		Play("game");
		Obj("GUIController").GetComponent<GUIController>().SetMissionString("Cubes", "of 3");
		Run("call GUIController UpdateMissionStatus 2");
		Assert.Equal("Cubes 2 of 3", Obj("MissionStatus").guiText.text);
		Run("call GUIController Paused");
		Assert.True(Active("Continue"));
		Assert.False(Active("Pedals"));
		Assert.Equal(0, Time.timeScale);
		Run("call GUIController Unpaused");
		Assert.False(Active("Continue"));
		Assert.Equal(1, Time.timeScale);
	}
}
