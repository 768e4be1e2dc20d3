using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest {

	[Fact]
	public void FirstLaunchSeedsOnlyOnce () {
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		Assert.True (PlayerPrefs.HasKey ("Quality"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionSelected"));
		Assert.Equal (1, PlayerPrefs.GetInt ("DayNight0"));
		Assert.Equal (0, PlayerPrefs.GetInt ("DayNight1"));
		Assert.True (Host.Find ("Car0").activeSelf);
		Assert.Equal ("EQUIPPED", Get<Text> ("WorthText").text);
		Run ("Next_Model", "BuyBtn");
		Host.Start ();
		Assert.Equal (500, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car1"));
	}

	[Fact]
	public void ClickedMissionShowsItsBriefingOrTheLock () {
		PlayerPrefs.SetInt ("levelscleared", 2);
		Run ("Level_selected 5", "wait 1");
		Assert.True (Host.Find ("LockImage").activeSelf);
		Assert.False (Host.Find ("AcceptBtn").activeSelf);
		Assert.StartsWith ("This Mission is Locked", Get<Text> ("MissionBriefing").text);
		Assert.Equal (30, PlayerPrefs.GetInt ("MissionClicked"));
		Run ("Level_selected 2", "wait 1");
		Assert.True (Host.Find ("AcceptBtn").activeSelf);
		Assert.False (Host.Find ("LockImage").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("MissionSelected"));
		Assert.Equal ("Mission 3 objective", Get<Text> ("ObjectiveText").text);
		Assert.StartsWith ("A Thief is running away", Get<Text> ("MissionBriefing").text);
	}
}
