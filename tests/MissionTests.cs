/*
 * Plays missions through the host, moving cars and advancing time with wait, and checks how each
 * kind of mission ends: capture, parking, countdown, follow, escape and hide. Play opens missions
 * with every mission cleared, so any index can be started. GameManager's LevelCleared and GameOver
 * are static and are read directly, so a new load has to reset them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : HostTest {

	[Fact]
	public void ClearedMissionOpensTheNextOneInTheMenu () {
		// Clearing mission 0 raises levelscleared to 1 and pauses time until LoadMenu. It also
		// unlocks mission 1 in the menu.
		Run ("Level_selected 0", "Load_Level1", "wait 2", "move PlayerCar0 0 0 25", "wait 150");
		Assert.True (Host.Find ("LevelClearedPanel").activeSelf);
		Assert.False (Host.Find ("GameOverPanel").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("levelscleared"));
		Run ("LoadMenu", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Mission 1 objective", Get<Text> ("ObjectiveText").text);
		Run ("Level_selected 1");
		Assert.True (Host.Find ("AcceptBtn").activeSelf);
		Run ("Load_Level1", "wait 1");
		// Loading the next mission must clear the static flag and the panel left over from the
		// previous win.
		Assert.False (GameManager.LevelCleared);
		Assert.False (Host.Find ("LevelClearedPanel").activeSelf);
	}

	[Fact]
	public void ParkingAddsTheRewardToTheCashLeft () {
		Play (1);
		// Cash is set after Play so the reward lands on 500: 500 plus 1500 earned gives 2000.
		PlayerPrefs.SetInt ("Cash", 500);
		Get<Image> ("DamageBar").fillAmount = 0.5f;
		Run ("enter ParkingSpot PlayerCar0", "wait 100");
		Assert.True (GameManager.LevelCleared);
		Assert.Equal (2000, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal ("1500", Get<Text> ("EarnedThroughLevels").text);
	}

	[Fact]
	public void ParkingGaugeCountsOnlyCarsAndEmptiesOnExit () {
		Play (1);
		// A wheel collider entering the spot leaves the gauge alone. A whole car fills it, and
		// leaving empties it without clearing the level.
		Run ("enter ParkingSpot WheelFR", "wait 50");
		Assert.Equal (0, Get<Image> ("ParkingFill").fillAmount);
		Run ("enter ParkingSpot TrafficCar", "wait 50");
		Assert.InRange (Get<Image> ("ParkingFill").fillAmount, 0.1f, 0.99f);
		Run ("exit ParkingSpot TrafficCar", "wait 50");
		Assert.Equal (0, Get<Image> ("ParkingFill").fillAmount);
		Assert.False (GameManager.LevelCleared);
	}

	[Fact]
	public void CaptureFillsNearASlowCarAndStopsIt () {
		Play (0);
		// Near the slow AI car the indicator reaches 0.5 in 50 waits and is full within 55 more.
		// That stops both car controllers and clears the level.
		Run ("move PlayerCar0 0 0 25", "wait 50");
		Assert.Equal (0.5f, Get<Image> ("CaptureIndicator").fillAmount, 2);
		// The expected timer fill, 1 - 51 * 0.02 / 60, is about 0.983.
		Assert.Equal (1 - 51 * 0.02f / 60, Get<Image> ("TimerValue").fillAmount, 3);
		Run ("wait 55");
		var ai = Host.Find ("AICar");
		Assert.False (ai.GetComponent<RCC_CarControllerV3> ().canControl);
		Assert.False (ai.GetComponent<RCC_CarControllerV3> ().enabled);
		Assert.False (ai.GetComponent<RCC_AICarController> ().enabled);
		Assert.True (GameManager.LevelCleared);
	}

	[Fact]
	public void CaptureDrainsAwayOrBesideAFastCarAndTimeRunsOut () {
		Play (0);
		// Backing off drains faster than closing in fills: 0.5 falls to 0.26, a loss of 0.24, in
		// 12 waits.
		Run ("move PlayerCar0 0 0 25", "wait 50", "move PlayerCar0 0 0 0", "wait 12");
		Assert.Equal (0.26f, Get<Image> ("CaptureIndicator").fillAmount, 2);
		// Staying close does not count while the AI car moves at speed 10, and the fill drops to
		// 0.
		Run ("move PlayerCar0 0 0 25", "speed AICar 10", "wait 50");
		Assert.Equal (0, Get<Image> ("CaptureIndicator").fillAmount);
		Run ("speed AICar 0", "move PlayerCar0 0 0 0", "wait 3000");
		Assert.True (GameManager.GameOver);
		Assert.True (Host.Find ("GameOverPanel").activeSelf);
		Assert.False (GameManager.LevelCleared);
	}

	[Fact]
	public void CountdownEndsTheGameAndTapReturnsToTheMenu () {
		Play (9);
		Run ("wait 50");
		// Mission 9 counts down from 120, so the text 119 goes with the fill 119/120. At 0 the
		// game ends and time is paused until LoadMenu.
		Assert.Equal ("119", Get<Text> ("TimerText").text);
		Assert.Equal (119f / 120, Get<Image> ("TimerValue").fillAmount, 2);
		Run ("wait 5975");
		Assert.Equal ("0", Get<Text> ("TimerText").text);
		Assert.True (Host.Find ("GameOverPanel").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Run ("LoadMenu", "wait 1");
		Assert.NotNull (GameObject.Find ("MenuManger"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FollowingToTheDestinationClearsTheLevel () {
		Play (6);
		Run ("wait 1");
		Assert.Equal ("Keep this distance", Get<Text> ("DistanceText").text);
		Assert.Equal (0.5f, Get<Slider> ("FollowIndicator").value, 2);
		// With the player 20 behind the AI car, the location is spotted and the AI car is frozen
		// and left without controllers. The level clears 91 to 105 waits later.
		Run ("move AICar 0 0 295", "move PlayerCar0 0 0 275", "wait 1");
		var ai = Host.Find ("AICar");
		Assert.Equal ("Location Spotted \n Good work", Get<Text> ("Spotted").text);
		Assert.True (ai.GetComponent<Rigidbody> ().constraints.HasFlag (RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ));
		Assert.False (ai.GetComponent<RCC_AICarController> ().enabled);
		Assert.False (ai.GetComponent<RCC_CarControllerV3> ().enabled);
		Run ("wait 90");
		Assert.False (GameManager.LevelCleared);
		Run ("wait 15");
		Assert.True (GameManager.LevelCleared);
	}

	[Fact]
	public void FollowBandsWarnAndFail () {
		Play (6);
		// Too close at 12 warns and losing the target at -15 warns. 200 waits back at 0 are no
		// failure, but 505 waits at -15 are.
		Run ("move PlayerCar0 0 0 12", "wait 1");
		Assert.StartsWith ("You getting very close", Get<Text> ("DistanceText").text);
		Run ("move PlayerCar0 0 0 -15", "wait 400");
		Assert.StartsWith ("You are loosing the target", Get<Text> ("DistanceText").text);
		Run ("move PlayerCar0 0 0 0", "wait 200");
		Assert.False (GameManager.GameOver);
		Run ("move PlayerCar0 0 0 -15", "wait 505");
		Assert.True (GameManager.GameOver);
		// Host.Start reloads the menu so the mission can be replayed. At 18 the player is spotted,
		// and the game ends within 52 waits.
		Host.Start ();
		Play (6);
		Run ("move PlayerCar0 0 0 18", "wait 1");
		Assert.Equal ("You are Spotted", Get<Text> ("DistanceText").text);
		Assert.True (Host.Find ("Spotted").activeSelf);
		Run ("wait 52");
		Assert.True (GameManager.GameOver);
	}

	[Fact]
	public void EscapeReachesTheDestination () {
		Play (16);
		Run ("wait 49");
		// The destination distance stays blank until 49 to 51 waits in and then reads 200. At 196
		// it counts as reached, and the level clears within 105 waits.
		Assert.Equal ("", Get<Text> ("DistanceText").text);
		Run ("wait 2");
		Assert.Equal ("Distance to Destination\n200", Get<Text> ("DistanceText").text);
		Run ("move PlayerCar0 0 0 196", "wait 1");
		Assert.Equal ("Destination Reached", Get<Text> ("DistanceText").text);
		Assert.Equal (196, Host.Find ("WaypointContainer").transform.position.z);
		Run ("wait 105");
		Assert.True (GameManager.LevelCleared);
	}

	[Fact]
	public void HidingLongEnoughFromEveryCarClearsTheLevel () {
		Play (18);
		Run ("wait 50");
		Assert.Equal ("Minimum Distance:\n150/100", Get<Text> ("InfoText").text);
		Assert.Equal (119f / 120, Get<Image> ("TimerValue").fillAmount, 2);
		// Every AI car must stay at least 100 away. AICar3 at 50 resets the timer fill to full,
		// and keeping it far away for 6005 waits clears the level.
		Run ("move AICar3 0 0 -50", "wait 1");
		Assert.Equal ("Minimum Distance:\n50/100", Get<Text> ("InfoText").text);
		Assert.Equal (1, Get<Image> ("TimerValue").fillAmount);
		Run ("move AICar3 0 0 -250", "wait 6005");
		Assert.True (GameManager.LevelCleared);
	}
}
