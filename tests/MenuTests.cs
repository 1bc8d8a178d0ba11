/*
 * These tests start the game with Host.Start on a fresh install and use the menu through Play.Run
 * commands. They check the menu text, the sounds, the first-launch PlayerPrefs defaults, the
 * control choice, the music toggle, the exit alert, the link buttons, the coin shop on each
 * screen, scene changes and ad calls. PlayerPrefs hold all state between commands, and a second
 * launch only re-reads them. The store answers "not paid" unless a test switches it, and the test
 * that switches it also switches it back.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsAndShowsCoinsWheelAndMusic()
	{
		string menu = Host.Start();
		// On a fresh install the music is on, the steering wheel is the marked control and the
		// balance is 500 coins.
		Assert.Contains("[Menu] Music: music on; Tilt: unmarked; Buttons: unmarked; Wheel: marked; Coins: 500;", menu);
		Assert.Contains("sound MenuMusic plays", menu);
		Assert.Equal(12345, PlayerPrefs.GetInt("FirstTimeInstall"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map1UnlockLevel"));
		Assert.Equal(5000, PlayerPrefs.GetInt("Map2UnlockLevelPrice"));
		Assert.Equal(50, PlayerPrefs.GetInt("FCheck"));
		// sound1 is 0 while the music plays and 1 while it is off, as the toggle test below
		// confirms.
		Assert.Equal(0, PlayerPrefs.GetInt("sound1"));
	}

	[Fact]
	public void DefaultsAreWrittenOnceOnlyAndTheSavedControllerIsMarked()
	{
		Host.Start();
		// Controller 2 is the buttons control, and musicOnOff turns sound1 to 1.
		Play.Run("set TotalCash 42", "set Map1UnlockLevel 7", "set Controller 2", "musicOnOff");
		// The next launch: the kept objects start again, PlayerPrefs stay.
		Object.Destroy(GameObject.Find("Add"));
		Object.Destroy(GameObject.Find("forSound"));
		// Reloading Splash reruns the first-launch check, so the 42 coins, level 7 and sound1 of 1
		// only survive if the defaults are not written again.
		string menu = Play.Run("load Splash");
		Assert.Contains("Buttons: marked; Wheel: unmarked; Coins: 42;", menu);
		Assert.Equal(7, PlayerPrefs.GetInt("Map1UnlockLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound1"));
	}

	[Fact]
	public void SettingsOpenChooseTheControlsAndClose()
	{
		Host.Start();
		Assert.Contains("[Setting]", Play.Run("SettingClick"));
		// The saved controller codes are 1 for tilt, 2 for buttons and 0 for the wheel, and
		// exactly one option is marked at a time.
		Assert.Contains("Tilt: marked; Buttons: unmarked; Wheel: unmarked;", Play.Run("acceleration"));
		Assert.Equal(1, PlayerPrefs.GetInt("Controller"));
		Assert.Contains("Tilt: unmarked; Buttons: marked; Wheel: unmarked;", Play.Run("button"));
		Assert.Equal(2, PlayerPrefs.GetInt("Controller"));
		Assert.Contains("Tilt: unmarked; Buttons: unmarked; Wheel: marked;", Play.Run("wheel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Controller"));
		Assert.DoesNotContain("[Setting]", Play.Run("SettingOKClick"));
	}

	[Fact]
	public void MusicTurnsOffSilencingClicksAndOnAgain()
	{
		Host.Start();
		string off = Play.Run("musicOnOff");
		Assert.Contains("Music: music off;", off);
		Assert.Contains("sound MenuMusic stops", off);
		Assert.Equal(1, PlayerPrefs.GetInt("sound1"));
		// While the music is off, button clicks play no click sound either.
		Assert.DoesNotContain("sound Click", Play.Run("SettingClick"));
		string on = Play.Run("musicOnOff");
		Assert.Contains("Music: music on;", on);
		Assert.Contains("sound MenuMusic plays", on);
		Assert.Equal(0, PlayerPrefs.GetInt("sound1"));
	}

	[Fact]
	public void EscapeAsksToExitNoClosesYesQuits()
	{
		Host.Start();
		Assert.Contains("[ExitAlert] Message: Do you want to exit?", Play.Run("key Escape"));
		Assert.DoesNotContain("[ExitAlert]", Play.Run("ExitNoClick"));
		Assert.False(Engine.QuitRequested);
		// Yes quits the game, and ExitAdd is left at 0.
		Assert.Contains("> quit", Play.Run("key Escape", "ExitYesClick"));
		Assert.True(Engine.QuitRequested);
		Assert.Equal(0, PlayerPrefs.GetInt("ExitAdd"));
	}

	[Fact]
	public void PrivacyRateUsAndMoreGamesOpenTheirPages()
	{
		Host.Start();
		// Each of the three link buttons opens its own page.
		Assert.Contains("open URL http://studio.example/privacy_policy.php", Play.Run("PrivacyPolicyClick"));
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE_ID", Play.Run("RateUsLink"));
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Sample+Studio", Play.Run("MoreGamesLink"));
	}

	[Fact]
	public void CoinShopOpensBuysUnpaidAndGoesBackOnEveryScreen()
	{
		Host.Start();
		// Opening the shop from settings closes the settings panel.
		string shop = Play.Run("SettingClick", "ShopClick");
		Assert.Contains("[ShopAlert]", shop);
		Assert.DoesNotContain("[Setting]", shop);
		// The store answers "not paid" here, so no coins are added, which the final 500 check
		// confirms.
		Assert.Contains("store: coins2500 not paid", Play.Run("Shop2500Click"));
		Assert.DoesNotContain("[ShopAlert]", Play.Run("ShopBackClick"));

		Assert.Contains("[ShopAlert]", Play.Run("load ChooseLevel", "ShopClick"));
		Assert.Contains("store: coins15500 not paid", Play.Run("Shop15500Click"));
		Assert.DoesNotContain("[ShopAlert]", Play.Run("ShopBackClick"));

		// After PlayClick and 50 frames the next screen is live, and there BuyYesClick opens the
		// shop as well.
		Play.Run("PlayClick", "frames 50");
		Assert.Contains("[ShopAlert]", Play.Run("BuyYesClick"));
		Assert.Contains("store: coins51500 not paid", Play.Run("Shop51500Click"));
		Assert.DoesNotContain("[ShopAlert]", Play.Run("ShopBackClick"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void APaidPackAddsItsCoins()
	{
		Host.Start();
		// The store is made to answer "paid" for this test only, and the finally block restores
		// "not paid" for the tests that follow.
		Billing.Store.AnswerPaid(true);
		try
		{
			// The 500 starting coins plus the 5500 pack give 6000.
			Assert.Contains("Coins: 6000;", Play.Run("Shop5500Click"));
		}
		finally
		{
			Billing.Store.AnswerPaid(false);
		}
	}

	[Fact]
	public void PlayOpensTheTaxiChoiceAndTheMapScreenGoesBackToIt()
	{
		Host.Start();
		Assert.Contains("scene ChooseTaxi", Play.Run("PlayClick"));
		// Going back from the map screen also hides the bottom banner that the map screen showed.
		string back = Play.Run("load ChooseLevel", "BackClick");
		Assert.Contains("scene ChooseTaxi", back);
		Assert.Contains("ad banner Bottom hidden", back);
	}

	[Fact]
	public void BannersShowAndHideAndAnUnloadedInterstitialIsNotShown()
	{
		Host.Start();
		Assert.Contains("ad banner Top shown", Play.Run("showBTop"));
		Assert.Contains("ad banner Top hidden", Play.Run("HideBannerAdsTop"));
		Assert.Contains("ad banner Bottom shown", Play.Run("showB"));
		Assert.Contains("ad banner Bottom hidden", Play.Run("HideBannerAds"));
		// No interstitial has loaded, so asking for one, even after 15 frames, only reports that
		// it is not ready.
		string asked = Play.Run("showI", "frames 15");
		Assert.Contains("Interstitial is not ready yet.", asked);
		// Offline, the connection check requests no new ads.
		Assert.DoesNotContain("FailedToLoad", asked);
	}
}
