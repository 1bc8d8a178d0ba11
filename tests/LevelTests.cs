/*
 * Runs PlayArea levels through the Play helper, which takes text commands (set a pref, load a
 * scene, press a button by name, drive, frames n) and returns report text that the asserts search.
 * Every test starts with Play.Level(map, level, extra commands). It then moves the taxi with
 * drive, Play.Stop or direct Transform writes, advances frames, and checks PlayerPrefs, component
 * state and report lines. The cases cover spot layout, heading windows, bonuses and unlocks, the
 * clock running out, pause, horn and headlights, restart and skipping.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelStartLaysTheSpotsPlacesTheChosenTaxiAndSetsTheMapLook()
	{
		// The extra commands choose taxi 2 and set its TaxiSpeedLevel2 and TaxiBrakeLevel2 prefs,
		// which the torque, top speed and brake checks below depend on.
		string start = Play.Level(1, 1, "set MyTaxi 2", "set TaxiSpeedLevel2 2", "set TaxiBrakeLevel2 1");
		GameObject taxi = Play.Taxi;
		Assert.Equal("Taxi2", taxi.name);
		Assert.Equal(new Vector3(179.67f, -25.21f, 165.2f), taxi.transform.position);
		// Three decimal places of tolerance, since the yaw is read back through the quaternion's
		// eulerAngles.
		Assert.Equal(180, taxi.transform.eulerAngles.y, 3);
		RCC_CarControllerV3 car = taxi.GetComponent<RCC_CarControllerV3>();
		Assert.Equal(3000, car.engineTorque);
		Assert.Equal(290, car.maxspeed);
		Assert.Equal(3500, car.brakeTorque);
		// Only the spot being driven to is active: the first one at the start, and the pickup test
		// below shows the second one taking over.
		List<GameObject> spots = Play.Spots.LevelParkingPlace;
		Assert.Equal(2, spots.Count);
		Assert.True(spots[0].activeSelf);
		Assert.False(spots[1].activeSelf);

		PlayArea play = Play.Area;
		Assert.Same(play.Skybox[0], RenderSettings.skybox);
		Assert.True(play.GetComponent<ColorCorrectionCurves>().enabled);
		Assert.False(play.DirectionalLight.enabled);
		// 01:24 is the 84 seconds a map 1 level starts with; the same text comes back after a
		// restart and after map 1 starts over.
		Assert.Contains("Time: 01:24; Speed: 0; Cash: 500; Headlight: lights off;", start);
		Assert.Contains("sound LevelMusic plays", start);
		Assert.Contains("sound MenuMusic stops", start);
		Assert.Contains("ad banner Bottom shown", start);
		// During a level the AudioListener sits on the PlayArea object, not on forSound; the
		// restart test shows it back on forSound after HomeClick.
		Assert.NotNull(play.GetComponent<AudioListener>());
		Assert.Null(GameObject.Find("forSound").GetComponent<AudioListener>());
	}

	[Fact]
	public void MapTwoHasTheDesertLook()
	{
		// Map 2 reports no headlight text at all, while map 1 starts with lights off.
		Assert.DoesNotContain("Headlight", Play.Level(2, 1));
		PlayArea play = Play.Area;
		Assert.Same(play.Skybox[1], RenderSettings.skybox);
		Assert.False(play.GetComponent<VignetteAndChromaticAberration>().enabled);
		Assert.True(play.DirectionalLight.enabled);
		Assert.False(play.MiniMapPlayerFocusIcon.enabled);
		// Map 2 sets a TargetTime of 90, while choosing Map1 in the flow test sets 105.
		Assert.Equal(90f, PlayerPrefs.GetFloat("TargetTime"));
	}

	/// <summary>
	/// Each row pairs a map 1 level with its spot count: 4 gives 2, 5 gives 4, 8 gives 6 and 15
	/// gives 8, always an even number, one pickup and one drop-off per fare.
	/// </summary>
	[Theory]
	[InlineData(4, 2)]
	[InlineData(5, 4)]
	[InlineData(8, 6)]
	[InlineData(15, 8)]
	public void SpotCountsGrowWithTheLevelBand(int level, int spots)
	{
		Play.Level(1, level);
		Assert.Equal(spots, Play.Spots.LevelParkingPlace.Count);
	}

	[Fact]
	public void StoppingOnThePickupFacingRightTakesThePassengerAWrongHeadingShowsTheHint()
	{
		Play.Level(1, 1);
		GameObject taxi = Play.Taxi;
		// Heading 200 is outside the pickup's window, so the TurnAround hint shows and the taxi
		// keeps its physics.
		Assert.Contains("TurnAround: turn around;", Play.Run("drive spot 200"));
		Assert.False(taxi.GetComponent<Rigidbody>().isKinematic);
		// Driving off onto Ground clears the hint.
		Assert.DoesNotContain("TurnAround", Play.Run("drive Ground"));
		// 270 lies inside this pickup's window, and 20 frames let the stop register: the taxi
		// turns kinematic, the door opens and the passenger's take flag is set.
		Assert.DoesNotContain("TurnAround", Play.Run("drive spot 270", "frames 20"));
		Assert.True(taxi.GetComponent<Rigidbody>().isKinematic);
		Assert.True(taxi.GetComponentInChildren<Animation>().IsPlaying("DoorOpen"));
		Assert.True(GameObject.FindGameObjectWithTag("Character").GetComponent<Char_Walk>().take);

		// After 200 more frames the passenger is gone, the door closes, physics returns, and
		// CurrentPlace moves to the drop-off spot, which is now the active one.
		Play.Run("frames 200");
		Assert.Null(GameObject.FindGameObjectWithTag("Character"));
		Assert.True(taxi.GetComponentInChildren<Animation>().IsPlaying("DoorClose"));
		Assert.False(taxi.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, Play.Spots.CurrentPlace);
		Assert.False(Play.Spots.LevelParkingPlace[0].activeSelf);
		Assert.True(Play.Spots.LevelParkingPlace[1].activeSelf);
	}

	/// <summary>
	/// Drives onto the current spot facing yaw, with no frames run, and reports whether the
	/// TurnAround image is enabled.
	/// </summary>
	static bool Hint(float yaw)
	{
		Play.Run("drive spot " + yaw);
		return Play.Find<UnityEngine.UI.RawImage>("TurnAround").enabled;
	}

	/// <summary>
	/// The heading windows follow one pattern: the car must face within 20 degrees of the spot's
	/// angle minus 90, with the edges excluded. For a spot at 180 the centre is 90, so 110 shows
	/// the hint and 72 does not. For a spot at 90 the centre is 0, so 20 and 340 show it and 350
	/// does not.
	/// </summary>
	[Fact]
	public void EachSpotAngleHasItsOwnHeadingWindow()
	{
		// Map 1 level 5 starts with a pickup turned 180 (car 70..110), then a drop-off at 0 (250..290).
		Play.Level(1, 5);
		Assert.True(Hint(110));
		Assert.False(Hint(72));
		Play.Run("frames 240");
		Assert.True(Hint(290));
		Assert.False(Hint(251));

		// Map 1 level 1 drops off at 90: the car faces above 340 or below 20.
		Play.Level(1, 1);
		Play.Stop(270);
		Assert.True(Hint(20));
		Assert.True(Hint(340));
		Assert.False(Hint(350));
	}

	[Fact]
	public void ACarMovingOrHalfOnTheSpotDoesNothing()
	{
		Play.Level(1, 1);
		GameObject taxi = Play.Taxi;
		taxi.transform.rotation = Quaternion.Euler(0, 270, 0);
		// Places the taxi facing 270, the heading the pickup accepts, but 4 units along z from the
		// spot's centre and 0.874 above it.
		taxi.transform.position = Play.Spots.LevelParkingPlace[0].transform.position + new Vector3(0, 0.874f, 4);
		Play.Run("frames 5");
		// Moves the taxi onto the spot but gives it a velocity of 2 along x. Rigidbodies move
		// nothing here, so it stays on the spot while it still reads as moving, and the stop must
		// not count.
		taxi.transform.position += new Vector3(0, 0, -4);
		taxi.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 0);
		Play.Run("frames 5");
		Assert.False(taxi.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Play.Find<UnityEngine.UI.RawImage>("TurnAround").enabled);
		// Once the velocity is zero, two frames are enough for the stop to register.
		taxi.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Play.Run("frames 2");
		Assert.True(taxi.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void StoppingOnTheDropOffSendsThePassengerToADropPoint()
	{
		Play.Level(1, 5);
		// Play.Stop takes the pickup at heading 90, the centre of this spot's 70..110 window, so
		// the next drive reaches the drop-off.
		Play.Stop(90);
		Play.Run("drive spot 270", "frames 20");
		Char_Walk passenger = GameObject.FindGameObjectWithTag("Character").GetComponent<Char_Walk>();
		Assert.True(passenger.drop);
		Assert.True(Play.Taxi.GetComponent<Rigidbody>().isKinematic);
		Play.Run("frames 220");
		// Assert.False on a Unity object passes once the object is destroyed, through Object's
		// bool conversion.
		Assert.False(passenger);
		Assert.Equal(2, Play.Spots.CurrentPlace);
		Assert.False(Play.Spots.LevelParkingPlace[1].activeSelf);
		Assert.True(Play.Spots.LevelParkingPlace[2].activeSelf);
		Assert.False(Play.Spots.LevelParkingPlace[1].GetComponent<bl_MiniMapItem>().cacheItem);
	}

	[Fact]
	public void TheLastDropOffPaysTheBonusesAndOpensTheNextLevel()
	{
		Play.Level(1, 1);
		Play.Stop(270);
		// Level 1 has one fare: a LevelBonus of 500 plus a TimeBonus of 5 per whole second left.
		// The cast applies to Timer before the multiplication, so with 60.8 seconds left the
		// TimeBonus is 300 and the total 800.
		string done = Play.Stop(0, 300);
		int time = (int)Play.Area.Timer * 5;
		Assert.Contains("[LevelCompletedAlert] Message: Level completed; LevelBonus: 500; TimeBonus: " + time + "; TotalBonus: " + (500 + time) + ";", done);
		Assert.DoesNotContain("[PlayAreaAlert]", done);
		Assert.Contains("Interstitial is not ready yet.", done);
		// Cash was 500 at the start, so 1000 + time shows that the whole total bonus was added.
		Assert.Equal(1000 + time, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(2, PlayerPrefs.GetInt("Map1UnlockLevel"));
		Assert.True(GameObject.Find("Cash_Reward(Clone)"));
	}

	[Fact]
	public void BonusesCountWholeFares()
	{
		// Level 8 has 6 spots, which is three fares: a LevelBonus of 3 × 500 = 1500 and a
		// TimeBonus of 3 × 5 = 15 per whole second.
		Play.Level(1, 8);
		string done = Play.Complete();
		int time = (int)Play.Area.Timer * 15;
		Assert.Contains("LevelBonus: 1500; TimeBonus: " + time + "; TotalBonus: " + (1500 + time) + ";", done);
	}

	[Fact]
	public void FinishingLevelFifteenStartsTheMapOver()
	{
		// Completing level 15 resets both Map1Level and Map1UnlockLevel to 1, and playing again
		// starts a fresh level with the 01:24 clock.
		Play.Level(1, 15);
		Play.Complete();
		Assert.Equal(1, PlayerPrefs.GetInt("Map1Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map1UnlockLevel"));
		Assert.Contains("Time: 01:24", Play.Run("load ChooseLevel", "PlayClick", "frames 50"));
	}

	[Fact]
	public void FinishingLevelFourteenOpensMapTwo()
	{
		// Completing level 14 unlocks 15 on map 1 and opens map 2 at level 1.
		Play.Level(1, 14);
		Play.Complete();
		Assert.Equal(15, PlayerPrefs.GetInt("Map1UnlockLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map2UnlockLevel"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelNeverLowersProgress()
	{
		Play.Level(1, 5);
		// The completion now counts as level 2, but Map1UnlockLevel stays at the 5 it already had
		// rather than dropping.
		Play.Run("set Map1Level 2");
		Play.Complete();
		Assert.Equal(5, PlayerPrefs.GetInt("Map1UnlockLevel"));
	}

	[Fact]
	public void TimeOutFreezesTheGameAndBuyingTimeGoesOn()
	{
		Play.Level(1, 1);
		// 84 seconds run out within 5100 frames, which are 85 seconds at the 1/60 second per frame
		// used below.
		string over = Play.Run("frames 5100");
		Assert.Contains("[TimeOutAlert]", over);
		Assert.DoesNotContain("[PlayAreaAlert]", over);
		// The time-out freezes everything: timeScale 0, volume 0 and the CarDriver disabled;
		// buying time restores all three.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Play.Taxi.GetComponent<CarDriver>().enabled);
		float timer = Play.Area.Timer;

		// With 200 as its argument, this button costs 200 of the 500 cash and adds 66 seconds,
		// shown as 01:06.
		string more = Play.Run("TimeSecClick 200");
		Assert.Contains("[PlayAreaAlert] Time: 01:06;", more);
		Assert.DoesNotContain("[TimeOutAlert]", more);
		// The Timer gains 66 seconds less one frame of 1/60 s, because one frame runs after the
		// purchase.
		Assert.Equal(timer + 66 - 1 / 60f, Play.Area.Timer, 3);
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Taxi.GetComponent<CarDriver>().enabled);
	}

	[Fact]
	public void ShortOfCashForMoreTimeShowsTheAlertAndTheShop()
	{
		Play.Level(1, 1);
		Play.Run("frames 5100", "set TotalCash 100");
		// With 100 cash against the 200 price, the alert asks for the 100 missing. BuyYes opens
		// the shop, which shows that cash as ShopCoins, and ShopBack returns to the time-out
		// alert.
		Assert.Contains("BuyAlertText: You Need 100 More Cash to Continue with these Level ?", Play.Run("TimeSecClick 200"));
		Assert.Contains("[ShopAlert] Message: Coin packs: 2500, 5500, 15500, 29900, 51500; ShopCoins: 100;", Play.Run("BuyYesClick"));
		Assert.Contains("[TimeOutAlert]", Play.Run("ShopBackClick"));
	}

	[Fact]
	public void TheClockShowsMinutesAndSecondsAndRunsOutBelowOneWholeSecond()
	{
		Play.Level(1, 1);
		Play.Area.Timer = 125.7f;
		// 125.7 seconds is shown in whole seconds: 125 is 2 minutes and 5 seconds.
		Assert.Contains("Time: 02:05;", Play.Run("frames 1"));
		// 1.025 seconds: one frame of 1/60 leaves 1.0083 and the clock runs on, and a second frame
		// leaves 0.9917, below one whole second, so the time-out fires.
		Play.Area.Timer = 1 + 1.5f / 60;
		Assert.DoesNotContain("[TimeOutAlert]", Play.Run("frames 1"));
		Assert.Contains("[TimeOutAlert]", Play.Run("frames 1"));
	}

	[Fact]
	public void PauseFreezesTheClockAndResumeGoesOn()
	{
		Play.Level(1, 1);
		string paused = Play.Run("PauseClick");
		float timer = Play.Area.Timer;
		Assert.Contains("[PauseAlert] Message: Paused;", paused);
		// The SteeringWheel entry is not reported while the game is paused, and it comes back on
		// resume.
		Assert.DoesNotContain("SteeringWheel", paused);
		Play.Run("frames 120");
		Assert.Equal(timer, Play.Area.Timer);
		Assert.Equal(0, AudioListener.volume);
		string resumed = Play.Run("ResumeClick");
		Assert.DoesNotContain("[PauseAlert]", resumed);
		Assert.Contains("SteeringWheel: wheel;", resumed);
		// The clock is already below the paused value, so it ticks again within the run that
		// presses ResumeClick.
		Assert.True(Play.Area.Timer < timer);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void HornSoundsWhileHeldAndHeadlightsToggle()
	{
		Play.Level(1, 1);
		RCC_CarControllerV3 car = Play.Taxi.GetComponent<RCC_CarControllerV3>();
		// HornDown and HornUp act as press and release: the horn sound plays only between them,
		// while HeadLightsClick toggles highBeamHeadLightsOn on each press.
		string horn = Play.Run("HornDown");
		Assert.Contains("Horn: horn on;", horn);
		Assert.Contains("sound Horn plays", horn);
		string quiet = Play.Run("HornUp");
		Assert.Contains("Horn: horn off;", quiet);
		Assert.Contains("sound Horn stops", quiet);
		Assert.Contains("Headlight: lights on;", Play.Run("HeadLightsClick"));
		Assert.True(car.highBeamHeadLightsOn);
		Assert.Contains("Headlight: lights off;", Play.Run("HeadLightsClick"));
		Assert.False(car.highBeamHeadLightsOn);
	}

	[Fact]
	public void RestartReloadsTheLevelAndHomeOpensTheMenu()
	{
		Play.Level(1, 1);
		int level = SceneManager.GetActiveScene().handle;
		Play.Run("frames 120");
		string again = Play.Run("RestartClick");
		Assert.Contains("scene PlayArea", again);
		Assert.Contains("Time: 01:24;", again);
		// A new scene handle shows that RestartClick loads a fresh PlayArea, with the clock back
		// at 01:24 although 120 frames had run.
		Assert.NotEqual(level, SceneManager.GetActiveScene().handle);
		string home = Play.Run("HomeClick");
		Assert.Contains("scene Splash", home);
		Assert.Contains("sound MenuMusic plays", home);
		Assert.NotNull(GameObject.Find("forSound").GetComponent<AudioListener>());
	}

	[Fact]
	public void AfterMapOneContinueShowsTheUnlockAlertOnceAndOkOpensTheMaps()
	{
		Play.Level(1, 14);
		Play.Complete();
		// After map 1's level 14 is completed, ContinueClick shows the UnlockAlert in place of the
		// completed alert. UnlockOk leads to a screen where Frame2 is locked at a Price2 of 5000.
		// Continuing a second time skips the alert and opens ChooseTaxi.
		string alert = Play.Run("ContinueClick");
		Assert.Contains("[UnlockAlert]", alert);
		Assert.DoesNotContain("[LevelCompletedAlert]", alert);
		Assert.Contains("Frame2: locked frame; Price2: 5000; Coins", Play.Run("UnlockOkClick"));
		Play.Run("PlayClick", "frames 50");
		Assert.Contains("scene ChooseTaxi", Play.Run("ContinueClick"));
	}

	[Fact]
	public void SkipCostsFiftyCoinsOrAsksForMore()
	{
		Play.Level(1, 1);
		Assert.Contains("[SkipAlert]", Play.Run("SkipClick"));
		Assert.DoesNotContain("[SkipAlert]", Play.Run("SkipAlertNoClick"));
		Play.Run("set TotalCash 32", "SkipClick");
		// With 32 cash the 50-coin skip asks for the 18 missing. BuyNo just closes the buy alert,
		// BuyYes opens the shop, and with 500 cash the skip succeeds, leaves 450 and opens
		// ChooseTaxi.
		Assert.Contains("BuyAlertText: You Need 18 More Cash to Continue with these Level ?", Play.Run("SkipAlertSkipClick"));
		Assert.DoesNotContain("[BuyAlert]", Play.Run("BuyNoClick"));
		Assert.Contains("[ShopAlert]", Play.Run("SkipAlertSkipClick", "BuyYesClick"));
		Play.Run("ShopBackClick", "set TotalCash 500");
		Assert.Contains("scene ChooseTaxi", Play.Run("SkipAlertSkipClick"));
		Assert.Equal(450, PlayerPrefs.GetInt("TotalCash"));
	}
}
