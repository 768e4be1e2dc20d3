/*
 * Drives the main menu through the host by button name and checks what each press leaves in
 * PlayerPrefs, in the active objects and in the UI texts. Each test starts from a fresh menu, so
 * the first-launch values, 2000 cash and car 0 owned, are the baseline the other tests browse and
 * buy from.
 */
using System;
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
		Assert.Equal (0, PlayerPrefs.GetInt ("MissionSelected"));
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
		// With two missions cleared, mission 5 is out of reach, so the lock shows and the accept
		// button stays hidden.
		Run ("Level_selected 5", "wait 1");
		Assert.True (Host.Find ("LockImage").activeSelf);
		Assert.False (Host.Find ("AcceptBtn").activeSelf);
		Assert.StartsWith ("This Mission is Locked", Get<Text> ("MissionBriefing").text);
		Assert.Equal (30, PlayerPrefs.GetInt ("MissionClicked"));
		// Mission 2 is open with two cleared, so it becomes the selection, and its 0-based index 2
		// goes with the text "Mission 3 objective".
		Run ("Level_selected 2", "wait 1");
		Assert.True (Host.Find ("AcceptBtn").activeSelf);
		Assert.False (Host.Find ("LockImage").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("MissionSelected"));
		Assert.Equal ("Mission 3 objective", Get<Text> ("ObjectiveText").text);
		Assert.StartsWith ("A Thief is running away", Get<Text> ("MissionBriefing").text);
	}

	[Fact]
	public void BrowsingStopsAtBothEndsAndShowsOwnership () {
		// Three presses from car 0 stop at car 2, the last one here, and the unowned car shows its
		// price and the lock in place of the equip button.
		Run ("Next_Model", "Next_Model", "Next_Model");
		Assert.Equal (2, PlayerPrefs.GetInt ("CarSelected"));
		Assert.True (Host.Find ("Car2").activeSelf);
		Assert.False (Host.Find ("Car1").activeSelf);
		Assert.Equal ("3000", Get<Text> ("WorthText").text);
		Assert.True (Host.Find ("LockGun").activeSelf);
		Assert.False (Host.Find ("AcceptGun").activeSelf);
		Run ("Prev_Model", "Prev_Model", "Prev_Model");
		Assert.Equal (0, PlayerPrefs.GetInt ("CarSelected"));
		Assert.True (Host.Find ("Car0").activeSelf);
		Assert.Equal ("EQUIPPED", Get<Text> ("WorthText").text);
		Assert.True (Host.Find ("AcceptGun").activeSelf);
		Assert.False (Host.Find ("LockGun").activeSelf);
	}

	[Fact]
	public void BuyingNeedsEnoughCash () {
		// Car 2 costs 3000, more than the 2000 held, so the press changes nothing. Car 1 costs
		// 1500, so buying it leaves 500 and equips it at once.
		Run ("Next_Model", "Next_Model", "BuyBtn");
		Assert.Equal (2000, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Car2"));
		Assert.Equal ("3000", Get<Text> ("WorthText").text);
		Run ("Prev_Model", "BuyBtn");
		Assert.Equal (500, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car1"));
		Assert.Equal ("EQUIPPED", Get<Text> ("WorthText").text);
		Assert.True (Host.Find ("AcceptGun").activeSelf);
	}

	[Fact]
	public void MenusEquipSwapLayerAndHide () {
		Run ("Next_Model", "othermenuopen CarsMenu");
		Assert.Equal (1, PlayerPrefs.GetInt ("Car"));
		Assert.True (Host.Find ("CarsMenu").activeSelf);
		// ShowMenu replaces the main menu, Showothermenu layers over the open one, and OtherMenu
		// hides it again.
		Run ("ShowMenu MissionMenu");
		Assert.False (Host.Find ("MainMenu").activeSelf);
		Assert.True (Host.Find ("MissionMenu").activeSelf);
		Run ("Showothermenu LoadingMenu");
		Assert.True (Host.Find ("MissionMenu").activeSelf);
		Assert.True (Host.Find ("LoadingMenu").activeSelf);
		Run ("OtherMenu LoadingMenu");
		Assert.False (Host.Find ("LoadingMenu").activeSelf);
	}

	[Fact]
	public void SoundButtonsSwapIconsAndVolume () {
		// The SoundOn button is the one that mutes: it stores 0, swaps to the off icon and sets
		// the listener volume to 0, and SoundOff undoes all three.
		Run ("SoundOn", "wait 1");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sounds"));
		Assert.True (Host.Find ("soundOff").activeSelf);
		Assert.False (Host.Find ("soundOn").activeSelf);
		Assert.Equal (0, AudioListener.volume);
		Run ("SoundOff", "wait 1");
		Assert.True (Host.Find ("soundOn").activeSelf);
		Assert.False (Host.Find ("soundOff").activeSelf);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void QualityButtonsSetTheLevel () {
		Run ("Low_Quality");
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Run ("Med_Quality");
		Assert.Equal (1, QualitySettings.GetQualityLevel ());
		Run ("High_Quality");
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void PlaySpawnsTheSelectedCarInTheMission () {
		// The loading text shows the objective before the scene has loaded. After the wait, car 1
		// is spawned unfrozen and set as the target of the camera and the minimap, and the menu
		// objects are gone.
		Run ("Next_Model", "Level_selected 0", "Load_Level1");
		Assert.Equal ("Mission 1 objective", Get<Text> ("LoadingText").text);
		Run ("wait 2");
		var car = GameObject.FindWithTag ("Player");
		Assert.Equal ("PlayerCar1", car.name);
		Assert.Equal (RigidbodyConstraints.None, car.GetComponent<Rigidbody> ().constraints);
		Assert.Same (car.transform, Get<RCC_Camera> ("RCC_Camera").playerCar);
		Assert.Same (car, Get<bl_MiniMap> ("MiniMap").m_Target);
		Assert.NotNull (Get<TimerCondition> ("Mission"));
		Assert.Null (GameObject.Find ("MenuManger"));
	}

	[Fact]
	public void QuitEndsAndMoreAppsOpensTheStore () {
		bool quit = false;
		Action ended = () => quit = true;
		Application.quitting += ended;
		Run ("Quit");
		// The handler is removed at once so it cannot outlive this test.
		Application.quitting -= ended;
		Assert.True (quit);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer", Output (() => Run ("MoreApps")));
	}

	[Fact]
	public void MusicIsSwitchedOffWhenMusicIsOne () {
		Assert.True (Host.Find ("Music").activeSelf);
		// A stored music value of 1 takes effect only on the next start.
		PlayerPrefs.SetInt ("music", 1);
		Host.Start ();
		Assert.False (Host.Find ("Music").activeSelf);
	}

	[Fact]
	public void MissionDialogueShowsAndHides () {
		Run ("ShowDialogue");
		Assert.True (Get<Animator> ("MissionsDesc").GetBool ("Show"));
		Run ("RemoveDialogue");
		Assert.False (Get<Animator> ("MissionsDesc").GetBool ("Show"));
	}
}
