/*
 * These tests drive the map-choice screen with Play.Run command strings, then check the screen
 * text it returns and the PlayerPrefs it leaves behind. Map 1 starts open. Map 2 stays behind the
 * first-mode alert until its unlock level is set, then costs 5000. "set" commands write
 * PlayerPrefs before "load ChooseLevel" so the screen reads them when it loads. RightClick and
 * LeftClick move the selection between maps, and PlayClick then loads, buys or alerts. The final
 * test starts through Play.Level, which calls Host.Start itself.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void MapsShowLockedWithPriceOrOpenWithLevelAndTheBanner()
	{
		Host.Start();
		string maps = Play.Run("load ChooseLevel");
		// On a fresh install there are 500 coins and only map 1 is open, at level 1; maps 0 and 2
		// show their price and a lock.
		Assert.Contains("Frame0: locked frame; Price0: 30000; Lock0: lock; Frame1: open frame; Level1: 1; Frame2: locked frame; Price2: 5000; Lock2: lock; Coins: 500;", maps);
		Assert.Contains("ad banner Bottom shown", maps);
	}

	[Fact]
	public void AnOpenMapNotYetBoughtShowsItsPriceWithoutTheLock()
	{
		Host.Start();
		// With an unlock level but an unpaid price of 5000, map 2 keeps its locked frame and price
		// but loses the lock icon.
		Assert.Contains("Frame2: locked frame; Price2: 5000; Coins:", Play.Run("set Map2UnlockLevel 1", "load ChooseLevel"));
	}

	[Fact]
	public void ArrowsAndSwipesTurnTheCarouselAndTheMiddleMapPlays()
	{
		Host.Start();
		Play.Run("load ChooseLevel");
		Assert.Contains("Frame2: locked frame; Price2: 5000; Lock2: lock; Frame1: open frame; Level1: 1; Frame0:", Play.Run("swipe right"));
		Assert.True(Play.Find<Animation>("Carousel").IsPlaying("Anim1"));
		// Map 0 is now in the middle: playing it does nothing, the map on its right steps back.
		string none = Play.Run("Map0");
		Assert.Contains("scene ChooseLevel", none);
		Assert.DoesNotContain("[BuyAlert]", none);
		// Tapping Map1 here steps it back as the right-hand map, and the left swipe then plays the
		// second carousel animation.
		Play.Run("Map1", "swipe left");
		Assert.True(Play.Find<Animation>("Carousel").IsPlaying("Anim2"));
		// Map 2 still has no unlock level, so tapping it gives the finish-the-first-mode alert
		// instead of a price.
		Assert.Contains("First Mode", Play.Run("Map2"));
		Assert.Contains("scene Loading", Play.Run("BuyNoClick", "LeftClick", "Map1"));
	}

	[Fact]
	public void PlayingAMapOpensLoadingOrTheRightAlert()
	{
		Host.Start();
		Play.Run("load ChooseLevel", "RightClick");
		// RightClick selects map 2, and with Map2UnlockLevel still 0 the alert offers only Ok.
		Assert.Contains("BuyAlertText: You Need to Finish all Levels of First Mode!; Ok: ok;", Play.Run("PlayClick"));
		Play.Run("BuyNoClick", "set Map2UnlockLevel 1", "set TotalCash 3200");
		// The shortfall is the 5000 price minus 3200 cash, which gives 1800.
		Assert.Contains("BuyAlertText: You Need 1800 More Cash to Unlock these Level ?; Yes: yes; No: no;", Play.Run("PlayClick"));
		Play.Run("BuyNoClick", "set TotalCash 5000");
		// Cash equal to the price counts as enough, so 5000 against 5000 asks for confirmation.
		Assert.Contains("BuyAlertText: Are You Sure You Want to Unlock these Level ?; Yes: yes; No: no;", Play.Run("PlayClick"));

		// LeftClick returns to map 1, whose saved unlock level 4 becomes the level that is played.
		Play.Run("BuyNoClick", "LeftClick", "set Map1UnlockLevel 4");
		Assert.Contains("scene Loading", Play.Run("PlayClick"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map"));
		Assert.Equal(4, PlayerPrefs.GetInt("Map1Level"));
	}

	[Fact]
	public void BuyingAMapTakesItsPriceAndOpensIt()
	{
		Host.Start();
		// 6000 cash against the 5000 price leaves 1000 after the purchase.
		Play.Run("set Map2UnlockLevel 1", "set TotalCash 6000", "load ChooseLevel", "RightClick", "PlayClick");
		string bought = Play.Run("BuyYesClick");
		Assert.Contains("Frame2: open frame; Level2: 1; Coins: 1000;", bought);
		Assert.DoesNotContain("[BuyAlert]", bought);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
		// A zero price is what marks map 2 as bought, and it then shows the open frame with its
		// level.
		Assert.Equal(0, PlayerPrefs.GetInt("Map2UnlockLevelPrice"));
		Assert.Contains("scene Loading", Play.Run("PlayClick"));
		Assert.Equal(2, PlayerPrefs.GetInt("Map"));
	}

	[Fact]
	public void ShortOfCashYesOpensTheShopAndNoCloses()
	{
		Host.Start();
		Play.Run("set Map2UnlockLevel 1", "load ChooseLevel", "RightClick", "PlayClick");
		// With only the default 500 coins, Yes opens the coin shop and the price stays at 5000.
		string shop = Play.Run("BuyYesClick");
		Assert.Contains("[ShopAlert]", shop);
		Assert.DoesNotContain("[BuyAlert]", shop);
		Assert.Equal(5000, PlayerPrefs.GetInt("Map2UnlockLevelPrice"));
		Assert.Contains("[BuyAlert]", Play.Run("ShopBackClick", "PlayClick"));
		Assert.DoesNotContain("[BuyAlert]", Play.Run("BuyNoClick"));
	}

	[Fact]
	public void LoadingTimesFollowTheMapAndALevelOutsideTheTableKeepsTheLast()
	{
		// Map 2 level 15 sets a target time of 410 and ten parking spots.
		Play.Level(2, 15);
		Assert.Equal(410f, PlayerPrefs.GetFloat("TargetTime"));
		Assert.Equal(10, Play.Spots.LevelParkingPlace.Count);
		// Map 1 level 16 has no table entry, so it adds no spots, leaves the taxi at the origin
		// and keeps the earlier 410.
		Play.Run("set Map1UnlockLevel 16", "load ChooseLevel", "PlayClick", "frames 50");
		Assert.Equal(410f, PlayerPrefs.GetFloat("TargetTime"));
		Assert.Empty(Play.Spots.LevelParkingPlace);
		Assert.Equal(Vector3.zero, Play.Taxi.transform.position);
	}
}
