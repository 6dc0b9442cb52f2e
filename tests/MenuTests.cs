/*
 * Drives level 0, the main menu, the way a player would. Each test starts the level with saved
 * settings given as key=value lines, then issues commands that press a button by its object name,
 * press a key ("key Escape") or let time pass ("wait 8"). It then checks which named objects are
 * in the scene, what PlayerPrefs holds and how many logged lines contain a text. Play.Printed
 * matches by substring, so a short text counts every line that contains it, whoever printed it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void MenuOpensWithSavedCoinsAndSettings () {
		// A saved 1 means off for both Sound and Music, so the menu shows the SoundOff and
		// MusicOff objects and prints the music's stop line once on opening.
		Play.Start (0, "Coins=12", "Sound=1", "Music=1");
		Assert.Equal ("12", Play.Get<Text> ("Coins").text);
		Assert.NotNull (Play.Find ("SoundOff"));
		Assert.Null (Play.Find ("SoundOn"));
		Assert.NotNull (Play.Find ("MusicOff"));
		Assert.Equal (1, Play.Printed ("[sound] Music stops"));
		Assert.Equal (1, Play.Printed ("[analytics] session started"));
		Assert.Equal (1, Play.Printed ("[analytics] screen: Game Started.... Main Menu"));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void SoundButtonTogglesAndClicksSoundOnlyWhileOn () {
		Play.Start (0);
		// RateUs_Btn is pressed after each toggle as a button whose click shows whether sound is
		// on; after this first toggle Sound is 1 (off) and no ButtonClick line appears.
		Play.Do ("Sound_Btn", "RateUs_Btn");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.NotNull (Play.Find ("SoundOff"));
		Assert.Equal (0, Play.Printed ("plays ButtonClick"));

		// After the second toggle Sound is 0 (on) again, and exactly one ButtonClick, from
		// MainMenu, is printed over this pair of presses.
		Play.Do ("Sound_Btn", "RateUs_Btn");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.NotNull (Play.Find ("SoundOn"));
		Assert.Equal (1, Play.Printed ("[sound] MainMenu plays ButtonClick"));
	}

	[Fact]
	public void MusicButtonStopsAndPlaysTheMusic () {
		Play.Start (0);
		Play.Do ("Music_Btn");
		Assert.Equal (1, Play.Printed ("[sound] Music stops"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.NotNull (Play.Find ("MusicOff"));

		// The count of 2 includes the MenuMusic play from opening the menu with Music at 0 (on),
		// plus the one from this second press.
		Play.Do ("Music_Btn");
		Assert.Equal (2, Play.Printed ("[sound] Music plays MenuMusic"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.NotNull (Play.Find ("MusicOn"));
	}

	[Theory]
	[InlineData (3, 1, -250)]
	[InlineData (3, 0, 0)]
	public void PlayButtonOpensTheShopAtTheSelectedUnlockedCar (int selected, int unlocked, float listX) {
		// With car 3 selected and unlocked the car list sits at x = -250; with car 3 saved as
		// locked it stays at 0.
		Play.Start (0, "Car_Selected=" + selected, "Car" + selected + "Unlocked=" + unlocked);
		Play.Do ("Play_Btn");
		Assert.NotNull (Play.Find ("Shop_Menu"));
		Assert.Null (Play.Find ("Menu"));
		Assert.Null (Play.Find ("Car"));
		Assert.Equal (listX, Play.Find ("CarList").transform.localPosition.x);
		Assert.Equal (22, Play.Find ("ShopCar5").transform.localScale.y);
		Assert.Null (Play.Find ("Price2"));
		Assert.Null (Play.Find ("Price5"));
	}

	[Fact]
	public void StartButtonShowsLoadingAndTheInterstitialThenLoadsTheRace () {
		Play.Start (0);
		Play.Do ("Play_Btn", "Start_Btn");
		Assert.Equal (1, Play.Printed ("Admob- Interstitial is not ready yet."));
		Assert.True (Play.Printed ("Admob- Hide Banner Ad") >= 1);
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Play.Find ("GameManager"));
		Assert.Null (Play.Find ("MainMenu"));
		// The ads object is kept across scenes, and the menu's pending banner is cancelled.
		Assert.NotNull (Play.Find ("Admob"));
		// Printed matches by substring, so this zero also covers the prefixed banner line that the
		// menu prints a few seconds in; after the level change none appears.
		Play.Do ("wait 8");
		Assert.Equal (0, Play.Printed ("Showing Banner Ad"));
	}

	[Fact]
	public void EscapeOpensTheExitPopupWithAnAdAndYesQuits () {
		Play.Start (0);
		Play.Do ("key Escape");
		Assert.NotNull (Play.Find ("ExitPopup"));
		Assert.Equal (1, Play.Printed ("[heyzap] interstitial show default"));
		Play.Do ("Close_Exit");
		Assert.Null (Play.Find ("ExitPopup"));
		Play.Do ("Exit", "Yes_btn");
		Assert.True (Host.Quitting);
	}

	[Theory]
	[InlineData (2, false)]
	[InlineData (3, true)]
	public void RateUsPopupOpensAfterTheThirdFinishedRace (int races, bool popup) {
		// CallRateUs counts finished races, and the race's clock test leaves it at 1. At 3 the
		// popup replaces the Menu and the count is reset to 0; at 2 the menu opens as usual and
		// the count stays 2.
		Play.Start (0, "CallRateUs=" + races);
		Assert.Equal (popup, Play.Find ("RateUsPopUp") != null);
		Assert.Equal (!popup, Play.Find ("Menu") != null);
		Assert.Equal (popup ? 0 : races, PlayerPrefs.GetInt ("CallRateUs"));
	}

	[Fact]
	public void RateUsButtonsOpenTheStorePageOrReturnToTheMenu () {
		string store = "[application] opens https://play.google.com/store/apps/details?id=com.example.trafficgame";
		Play.Start (0, "CallRateUs=3");
		Play.Do ("Yes_RU_PopUp");
		Assert.Equal (1, Play.Printed (store));
		Assert.NotNull (Play.Find ("Menu"));
		Play.Do ("RateUs_Btn");
		Assert.Equal (2, Play.Printed (store));

		// Restarting gives a fresh settings file and run; the later zero count of opened pages
		// means the log starts empty again, although two store pages were opened before.
		Play.Start (0, "CallRateUs=3");
		Play.Do ("No_RU_PopUp");
		Assert.Null (Play.Find ("RateUsPopUp"));
		Assert.NotNull (Play.Find ("Menu"));
		Assert.Equal (0, Play.Printed ("[application] opens"));
	}

	[Fact]
	public void MoreGamesButtonsOpenTheirStorePages () {
		Play.Start (0);
		Play.Do ("MoreGames_Btn", "Game1", "Game2", "Game3");
		Assert.Equal (1, Play.Printed ("opens http://play.google.com/store/apps/dev?id="));
		Assert.Equal (1, Play.Printed ("opens https://play.google.com/store/apps/details?id=com.example.othergame1"));
		Assert.Equal (1, Play.Printed ("opens https://play.google.com/store/apps/details?id=com.example.othergame2"));
		Assert.Equal (1, Play.Printed ("opens https://play.google.com/store/apps/details?id=com.example.othergame3"));
	}

	[Fact]
	public void ShareButtonOpensAMailWithTheStorePage () {
		Play.Start (0);
		Play.Do ("Share_Btn");
		Assert.Equal (1, Play.Printed ("[application] opens mailto:?subject="));
		Assert.Equal (1, Play.Printed ("https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.trafficgame"));
	}

	[Fact]
	public void AdsStartOnTheMenuAndShowTheBannerAtFourSeconds () {
		Play.Start (0);
		Assert.Equal (1, Play.Printed ("[heyzap] started"));
		Assert.Equal (1, Play.Printed ("[heyzap] interstitial fetch default"));
		Assert.Equal (1, Play.Printed ("[heyzap] incentivized fetch default"));
		Assert.Equal (1, Play.Printed ("Admob- HandleInterstitialFailedToLoad event received with message: No ad network here"));
		// The banner's failure line is printed within 3.1 seconds, yet the banner itself is not
		// shown before then; it shows by 7.1 seconds.
		Play.Do ("wait 3.1");
		Assert.Equal (1, Play.Printed ("Admob- HandleFailedToReceiveAd event received with message: No ad network here"));
		Assert.Equal (0, Play.Printed ("Showing Banner Ad"));
		Play.Do ("wait 4");
		Assert.Equal (1, Play.Printed ("Admob- Showing Banner Ad"));
		Play.Do ("Exit");
		Assert.Equal (1, Play.Printed ("[heyzap] interstitial show default"));
		Play.Do ("Play_Btn", "Start_Btn");
		Assert.Equal (1, Play.Printed ("[admob] banner asked to hide"));
		Assert.Equal (2, Play.Printed ("[admob] interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested"));
	}
}
