using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : HostTest {

	[Fact]
	public void ClearedMissionOpensTheNextOneInTheMenu () {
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
		Assert.False (GameManager.LevelCleared);
		Assert.False (Host.Find ("LevelClearedPanel").activeSelf);
	}

	[Fact]
	public void ParkingAddsTheRewardToTheCashLeft () {
		Play (1);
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
		Run ("enter ParkingSpot WheelFR", "wait 50");
		Assert.Equal (0, Get<Image> ("ParkingFill").fillAmount);
		Run ("enter ParkingSpot TrafficCar", "wait 50");
		Assert.InRange (Get<Image> ("ParkingFill").fillAmount, 0.1f, 0.99f);
		Run ("exit ParkingSpot TrafficCar", "wait 50");
		Assert.Equal (0, Get<Image> ("ParkingFill").fillAmount);
		Assert.False (GameManager.LevelCleared);
	}
}
