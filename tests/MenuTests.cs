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
}
