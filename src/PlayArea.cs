using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour {

	//! Defined if in reverse. Is referenced by RCC_CarControllerV3.cs and UsrCarController.cs.
	/*! 
		Do not change code! Read only. \n
		Location: Scripts/PlayArea.cs
	 */
	public static bool ReverseCar = false;

	//! Is the HeadLight button checkbox.
	/*! 
		Location: Scripts/PlayArea.cs
		Image used: Assets/Textures/button_light_on1.png or Assets/Textures/button_light_off1.png
	 */
	public RawImage Headlight;

	//! array of HeadLightT[0] (Off) or [1] (On)
	/*! 
		Location: Scripts/PlayArea.cs
		Image used: Assets/Textures/button_light_on1.png or Assets/Textures/button_light_off1.png
	 */
	public Texture[] HeadlightT;

	//! Is the Horn button image.
	/*! 
		Is checked and changed when HornDown or HornUp functions are called. Horn sound is played (BGSound.cs).\n
		Location: Playarea Canvas/HornButton \n
		Image used: Assets/Textures/button_horn_on.png or Assets/Textures/button_horn_off.png
	 */
	public RawImage HornImg;

	//! array of HornT[0] (Off) or [1] (On)
	/*! 
		Location: Scripts/PlayArea.cs
		Image used: Assets/Textures/button_horn_on.png or Assets/Textures/button_horn_off.png
	 */
	public Texture[] HornT;


	//! Array of player taxi type
	/*! 
		Array of taxi in Canvas/Taxi
		Array declared and values set. Will activate the player chosen taxi (based on PlayerPrefs("MyTaxi"))\n
		Location: Playarea Scene/EventSystem(Canvas)/Manager/Level/Taxi\n
		Asset Location: Assets/VehiclePhysics/Prefabs/ directory\n
		Prefabs used: Taxi_1, Taxi_2, Taxi_3 (files renamed from Sedan_N)
	 */
	public GameObject[] UserTaxi;

 	//!Player speed (play scene)
	/*! 
		Speed of player vehicle is declared and values are set. Referenced in all play scenes\n
		Location: Playarea Scene/EventSystem(Canvas)/Alerts/PlayAreaAlert/CarSpeedValue\n
	 */
	public	Text CarSpeed;

	//!Player cash (play scene)
	/*! 
		Current cash of player is declared and values are set. Referenced in all play scenes\n
		Location: Playarea Scene/EventSystem(Canvas)/Alerts/PlayAreaAlert/CashScore\n
	 */
	public	Text CashText;

	//!PlayAreaAlert Canvas (play scene)
	/*!
		Referenced in all play scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/PlayAreaAlert\n
	*/
	public	Canvas PlayAreaAlert;

	//!PauseAlert Canvas (play scene)
	/*!
		Referenced in all play scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/PauseAlert\n
	*/
	public Canvas PauseAlert;

	//!LevelCompletedAlert Canvas (play scene)
	/*!
		Referenced in all play scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/LevelCompletedAlert\n
	*/
	public Canvas LevelCompletedAlert;

	//!TimeOutAlert Canvas (play scene)
	/*!
		Referenced in all play scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/TimeOutAlert\n
	*/
	public Canvas TimeOutAlert;

	//!SkipAlert Canvas (play scene)
	/*!
		Referenced in all play scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/SkipAlert\n
	*/
	public Canvas SkipAlert;

	//!ShopAlert Canvas (play scene)
	/*!
		Referenced in all play scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/ShopAlert\n
	*/
	public Canvas ShopAlert;

	//!BuyAlert Canvas (play scene)
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/BuyAlert\n
	*/
	public Canvas BuyAlert;

	//!UnlockAlert Canvas (play scene)
	/*!
		Referenced in all Canvas scenes\n
	*/
	public Canvas UnlockAlert;

	//!BuyAlert Prompt (play scene)
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/BuyAlert/BuyAlertText\n
	*/
	public	Text BuyAlertText;

	//!Shop Alert Player coin (play scene)
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/ShopAlert/ShopCoinImg/ShopCoinText\n
	*/
	public	Text ShopCoinText;

	//!Level Completion bonus
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/LevelCompletedAlert/LevelBonus/LevelScore\n
	*/
	public	Text LevelCompleteBonusText;

	//!Time Completion bonus
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/LevelCompletedAlert/TimeLeft/timeBonus\n
	*/
	public	Text TimeBonusText;

	//!Total Bonus 
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/LevelCompletedAlert/TotalCash/TotalCashText\n
	*/
	public	Text TotalCashText;

	//!Time of level
	/*!
		Referenced in all Canvas scenes\n

		Location: Playarea Scene/EventSystem(Canvas)/Alerts/PlayAreaAlert/TimeText\n
	*/
	public	Text TimeText;

	//!Level Game Over when time is up
	/*!
		Referenced in all Canvas scenes\n
	*/
	public float Timer;

	//!Level Lost when time is up
	/*!
		Referenced in all Canvas scenes and LoseArea.cs\n
	*/
	public	bool GameLose;

	//!Level Win when taxi is at parking stand
	/*!
		Referenced in all Canvas scenes and WinArea.cs\n
	*/
	public	bool GameWin;

	//!Day/Night music and skybox and log color and headlight
	/*!
		Referenced in all Canvas scenes\n
		Location: Scripts/PlayArea.cs
		
		MapCity means headlight is true\n
		MapDesert means headlight is false\n
	*/
	public	Material[] Skybox;

	//!Day/Night light of directional light
	/*!
		Referenced in all Canvas scenes\n
	*/
	public	Light DirectionalLight;

	//!Gameobject Tag of minimap (generated by bl_guiEntry.cs)
	/*!
		MapDesert used [14,68,99,106]\n
		MapCity used [143,209,223]\n
		Location Asset: VehiclePhysics/Prefabs/Taxi_x
	*/
	public Image MiniMapPlayerFocusIcon;

	//!Gameobject to on/off the Minimap circle
	/*!
		Location Asset: Playarea Scene/EventSystem(Canvas)/Alerts/PlayAreaAlert/MiniMapCircle\n
	*/
	public GameObject MiniMapCircle;

	// Use this for initialization
	void Start () {

		// Restores normal time because PauseClick and the time-out path leave Time.timeScale at 0,
		// and a reloaded scene keeps that value.
		Time.timeScale = 1;
		PlayAreaAlert.enabled = true;
		PauseAlert.enabled = false;			//for pause
		LevelCompletedAlert.enabled = false;
		TimeOutAlert.enabled = false;
		SkipAlert.enabled = false;
		ShopAlert.enabled = false;
		BuyAlert.enabled = false;
		UnlockAlert.enabled = false;
		MiniMapCircle.SetActive(true);
		ReverseCar = false; 
		
		// The countdown starts from the level's saved target time. If the key is missing it reads
		// 0, so the first Update ends the level as lost.
		Timer = PlayerPrefs.GetFloat("TargetTime");
		
		// Upgrades are added to the values already on the chosen taxi, so this must run once per
		// scene load or the bonuses stack.
		LevelUpTaxi();

		//On/Off BG sound (forSound gameobject is in PlayArea scene)
		GameObject target = GameObject.Find ("forSound");
		// Only one AudioListener may be active, so the listener moves from the persistent sound
		// object to this scene object. The Restart, Home, Continue and Skip handlers move it back
		// before leaving.
		if (target)
		{
			//I need to remove one Audio Listener
			Destroy(target.GetComponent<AudioListener>());		//There always should be one audio listener in a scene	
			//Add Audio Listener to current PlayAreaScene
			gameObject.AddComponent<AudioListener>();
		}
		
		//Level type (Skybox/Headlight/DirectionalLight/MiniMapFocus)
		if (PlayerPrefs.GetInt("Map") == 1)
		{
			// Map 1 uses the first skybox with image effects, the headlight button and the minimap
			// focus icon, and turns the directional light off. Map 2 is the reverse. Any other map
			// value leaves the scene defaults.
			RenderSettings.skybox = Skybox[0];
			GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
			GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = true;
			Headlight.enabled = true;
			DirectionalLight.enabled = false;
			MiniMapPlayerFocusIcon.enabled=true;
		}
		else if (PlayerPrefs.GetInt("Map") == 2)
		{
			RenderSettings.skybox = Skybox[1];
			GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
			GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = false;
			Headlight.enabled = false;
			DirectionalLight.enabled = true;
			MiniMapPlayerFocusIcon.enabled=false;
		}
		
		// Sound setting 1 stops the play-area music, and any other value plays it. The menu
		// background music is stopped in both cases.
		VolumeONOFF();
		
		
		//Calling Ads Functions
		GameObject targetAd = GameObject.Find ("Add");
		if (targetAd)
		{
			GoogleMobileAdsDemoScript gma = targetAd.GetComponent<GoogleMobileAdsDemoScript>();
			gma.showB();						// BannerAds
		}

	}
	
	//BG Sound
	public void VolumeONOFF()
	{
		int SoundInt = PlayerPrefs.GetInt("soundImage");
		
		if (SoundInt != 1)
		{
			GameObject target = GameObject.Find ("forSound");
			if (target)
			{
				BGSound bgs = target.GetComponent<BGSound>();
				bgs.bgStop();
				bgs.playAreaPlay();
			}
		}
		else
		{
			GameObject target = GameObject.Find ("forSound");
			if (target)
			{
				BGSound bgs = target.GetComponent<BGSound>();
				bgs.bgStop();
				bgs.playAreaStop();
			}
		}
	}	//End of Volume ON/OFF
	
	
	
	void LevelUpTaxi()
	{
		// Upgrade levels are stored per taxi index, for example "TaxiSpeedLevel2". A missing key
		// reads 0 and gives no bonus.
		int speed = PlayerPrefs.GetInt("TaxiSpeedLevel" + PlayerPrefs.GetInt("MyTaxi"));			//Maximum Level 9
		int brake = PlayerPrefs.GetInt("TaxiBrakeLevel" + PlayerPrefs.GetInt("MyTaxi"));			//Maximum Level 9
		
		RCC_CarControllerV3 rccCarController = UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<RCC_CarControllerV3>();
		// Each speed level adds 500 torque and 35 max speed, and each brake level adds 1500 brake
		// torque. At level 9 that is 4500, 315 and 13500 on top of the base values.
		rccCarController.engineTorque += speed*500;			// MAX 4500 
		rccCarController.maxspeed += speed*35;				// MAX 315
		rccCarController.brakeTorque += brake*1500;			// MAX 13500
	}	//End Of Level up Taxi
	
	
	//Click Sound
	void ClickSound()
	{
		//On/Off BG sound (forSound gameobject is in PlayArea scene)
		int BGSoundInt = PlayerPrefs.GetInt("sound1");
		if (BGSoundInt != 1)
		{
			GameObject target = GameObject.Find ("forSound");
			if (target)
			{
				BGSound bgs = target.GetComponent<BGSound>();
				bgs.BTEffect();
			}
		}
	}	//End of ClickSound
	
	
	
	
	//Add all it's important gameobject to the game here and there it will manage automatically calling both wining level functions / game over and win functions / option buttons (pause/restart/horn/lights) / Appbar buttons (continue add-request/reload level) / set win sound On/Off
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so the displayed speed and cash follow PlayerPrefs changes made by
		// purchases or bonuses.
		CarSpeed.text = ((int)UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<RCC_CarControllerV3>().speed).ToString();
		CashText.text = PlayerPrefs.GetInt("TotalCash").ToString();

		// GameWin also serves as "round over", so setting it on loss stops the countdown from
		// running again.
		if(!GameWin)
		{
			Timer -= Time.deltaTime;						//Level Time

			// The casts apply to Timer before the division, so 125.7 seconds shows as 02:05.
			int tempM = (int) Timer / 60;					//Timer Process
			int tempS = (int) Timer % 60;					//Timer Process
			TimeText.text = tempM.ToString("00") + ":" + tempS.ToString("00");					//(Minutes:seconds) time format
			// Checks the truncated value, so time runs out once less than one whole second is
			// left, for example at 0.9.
			if((int) Timer <= 0)							// Level Lose here
			{
				//If user is loser
				PlayAreaAlert.enabled = false;
				TimeOutAlert.enabled = true;
				GameLose = true;
				// Both flags are set so the countdown halts and LevelCompleted ignores a late win.
				// TimeSecClick clears both when time is bought.
				GameWin = true;
				// Physics and the countdown stop here. Buying time in TimeSecClick restores the
				// scale, otherwise the next scene's Start does.
				Time.timeScale = 0;
				PlayAreaAlert.GetComponent<RCC_MobileButtons>().steeringWheel.enabled = false;
				UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<CarDriver>().enabled = false;
				UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<Rigidbody>().isKinematic = true;
				AudioListener.volume = 0;

				// Ad Sources
			
				GameObject targetAd = GameObject.Find ("Add");
				if (targetAd)
				{
					GoogleMobileAdsDemoScript gma = targetAd.GetComponent<GoogleMobileAdsDemoScript>();
					gma.showIV();						// InterstitialAds
				}
			}
		}
	}	//End of Time Function - Game Over

	public IEnumerator LevelCompleted()
	{
		if(!GameLose)
		{
			GameWin = true;
			GameLose = true;
			// Scaled time is used, so this wait never ends while Time.timeScale is 0.
			yield return new WaitForSeconds(0.7f);
			
			//Level Bonus
			//Multiplying 500 to No of Parking under one level
			int BonusCash = GetComponent<Level>().LevelParkingPlace.Count;
			// Integer division: five parking places count as 2, giving 1000. With fewer than two
			// places, both bonuses are 0.
			int TotalLevelBonus = 500 * (BonusCash/2);
			LevelCompleteBonusText.text = TotalLevelBonus.ToString();
			
			//Time Bonus
			int temp = (int)Timer*5*(BonusCash/2);
			TimeBonusText.text = temp.ToString();
			
			//Total
			int totalcash = TotalLevelBonus + temp; 
			TotalCashText.text = totalcash.ToString();
			
			//Save
			PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash")+totalcash));
			GameObject Cash = Instantiate(Resources.Load("Cash_Reward")) as GameObject;
			Cash.transform.parent = LevelCompletedAlert.transform;
			Cash.transform.localPosition = new Vector3(0,360,-62);
			Cash.transform.localRotation = Quaternion.Euler(90,0,0);
			Cash.transform.localScale = new Vector3(1,1,1);
			// The reward effect removes itself after 8 seconds.
			Destroy (Cash,8);

			
			
			//minimapcircle
			MiniMapCircle.SetActive(false);
			PlayAreaAlert.enabled = false;
			LevelCompletedAlert.enabled = true;
			AudioListener.volume = 0;
			PlayAreaAlert.GetComponent<RCC_MobileButtons>().steeringWheel.enabled = false;
			UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<Rigidbody>().isKinematic = true;
			LevelUpValueSet();

			// Ad Sources
			
			GameObject targetAd = GameObject.Find ("Add");
			if (targetAd)
			{
				GoogleMobileAdsDemoScript gma = targetAd.GetComponent<GoogleMobileAdsDemoScript>();
				gma.showIV();						// InterstitialAds
			}
			
			// Ends the coroutine once it has paid and shown the results.
			StopCoroutine("LevelCompleted");
		}
	}	//End of LevelCompleted
	
	void LevelUpValueSet()
	{
		//Level Up
		int temp = PlayerPrefs.GetInt("Map" + PlayerPrefs.GetInt("Map") + "Level");
		
		// Finishing level 15 sets the current level back to 1 and the unlock value to 1.
		if(temp == 15)
		{
			PlayerPrefs.SetInt("Map" + PlayerPrefs.GetInt("Map") + "Level",1);
			PlayerPrefs.SetInt("Map" + PlayerPrefs.GetInt("Map") + "UnlockLevel",1);		//Unlock All Levels
		}
		else
		{
			int UTemp = PlayerPrefs.GetInt("Map" + PlayerPrefs.GetInt("Map") + "UnlockLevel");
			// Unlocking only moves forward, so replaying an earlier level never lowers progress.
			if (temp+1 > UTemp)
			{
				PlayerPrefs.SetInt("Map" + PlayerPrefs.GetInt("Map") + "UnlockLevel",temp+1);		//Unlock Next Level
				
				
				//Set UnlockOpen value
				if(UTemp+1 == 15 && PlayerPrefs.GetInt("Map2UnlockLevel") == 0)
				{
					PlayerPrefs.SetInt("Map2UnlockLevel",1);
				}
			}
		}
	}	//End of LevelUpValueSet
	
	
	//All Buttons Here
	//Horn Button
	public void HornDown()
	{
		HornImg.texture = HornT[1];
		// Unlike the other handlers, there is no null check, so these throw if the sound object is
		// absent.
		GameObject target = GameObject.Find ("forSound");
		BGSound bgs = target.GetComponent<BGSound>();
		bgs.HornPlay();
	}
	
	public void HornUp()
	{
		HornImg.texture = HornT[0];
		GameObject target = GameObject.Find ("forSound");
		BGSound bgs = target.GetComponent<BGSound>();
		bgs.HornStop();
	}
	
	//Headlights Button
	public void HeadLightsClick()
	{
		ClickSound();
		
		UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<RCC_CarControllerV3>().highBeamHeadLightsOn = true;
		// The state is read from which texture is shown, so both texture slots must be assigned
		// distinct textures.
		if (Headlight.texture == HeadlightT[0])
		{
			UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<RCC_CarControllerV3>().highBeamHeadLightsOn = true;
			Headlight.texture = HeadlightT[1];
		}
		else
		{
			UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<RCC_CarControllerV3>().highBeamHeadLightsOn = false;
			Headlight.texture = HeadlightT[0];
		}
	}
	
	//Restart Button
	public void RestartClick()
	{
		ClickSound();
		GameObject target = GameObject.Find ("forSound");
		if (target)
		{
			Destroy(gameObject.GetComponent<AudioListener>());		//There always should be one audio listener in a scene	
			target.AddComponent<AudioListener>();
		}
		AudioListener.volume = 1;
		Application.LoadLevel("PlayArea");
	}
	
	//PauseClick
	public void PauseClick()
	{
		ClickSound();
		Time.timeScale = 0;
		AudioListener.volume = 0;
		PlayAreaAlert.GetComponent<RCC_MobileButtons>().steeringWheel.enabled = false;
		PauseAlert.enabled = true;
	}
	
	//Resume CLick
	public void ResumeClick()
	{
		ClickSound();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		PlayAreaAlert.GetComponent<RCC_MobileButtons>().steeringWheel.enabled = true;
		PauseAlert.enabled = false;
	}
	
	
	
	//HomeClick
	public void HomeClick()
	{
		ClickSound();
		
		Time.timeScale = 1;
		PlayerPrefs.SetInt("OneTimeSound", 0);
		
		GameObject targetAd = GameObject.Find ("Add");
		
		GameObject target = GameObject.Find ("forSound");
		if (target)
		{
			Destroy(gameObject.GetComponent<AudioListener>());
			target.AddComponent<AudioListener>();
		}
		
		if (targetAd)
		{
			GoogleMobileAdsDemoScript gma = targetAd.GetComponent<GoogleMobileAdsDemoScript>();
			gma.showIV();							// InterstitialAds
			gma.HideBannerAds();					// BannerAds
		}
		// The first exit after map 1 reaches 15 shows the unlock alert instead of leaving. The
		// flag is then set to a non-zero value so the alert shows only once.
		if (PlayerPrefs.GetInt("Map1UnlockLevel") == 15)					//Unlocked Desert Mode
		{
			if (PlayerPrefs.GetInt("Map2UnlockOpen") == 0)					//Show Alert
			{
				LevelCompletedAlert.enabled = false;
				UnlockAlert.enabled = true;
				PlayerPrefs.SetInt("Map2UnlockOpen",123456);
			}
			else
			{
				AudioListener.volume = 1;
				Application.LoadLevel("Splash");
			}
		}
		else
		{
			AudioListener.volume = 1;
			Application.LoadLevel("Splash");
		}
	}
	
	//ContinueClick
	public void ContinueClick()
	{
		ClickSound();
		PlayerPrefs.SetInt("OneTimeSound", 0);
		
		GameObject targetAd = GameObject.Find ("Add");
		
		//On/Off BG sound (forSound gameobject is in PlayArea scene)
		GameObject target = GameObject.Find ("forSound");
		if (target)
		{
			Destroy(gameObject.GetComponent<AudioListener>());		//There always should be one audio listener in a scene	
			target.AddComponent<AudioListener>();
		}
		
		if (targetAd)
		{
			GoogleMobileAdsDemoScript gma = targetAd.GetComponent<GoogleMobileAdsDemoScript>();
			gma.showIV();		// InterstitialAds
			gma.HideBannerAds();		// BannerAds
		}
		
		if (PlayerPrefs.GetInt("Map1UnlockLevel") == 15)					//Unlocked Desert Mode
		{
			if (PlayerPrefs.GetInt("Map2UnlockOpen") == 0)					//Show Alert
			{
				LevelCompletedAlert.enabled = false;
				UnlockAlert.enabled = true;
				PlayerPrefs.SetInt("Map2UnlockOpen",123456);
			}
			else
			{
				AudioListener.volume = 1;
				Application.LoadLevel("ChooseTaxi");
			}
		}
		else
		{
			AudioListener.volume = 1;
			Application.LoadLevel("ChooseTaxi");
		}
	}
	
	//UnlockOkClick
	public void UnlockOkClick()
	{
		ClickSound();
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("OneTimeSound", 0);
		Application.LoadLevel("ChooseLevel");
	}
	
	//SkipClick
	public void SkipClick()
	{
		ClickSound();
		SkipAlert.enabled = true;
	}
	
	//SkipClick
	public void SkipAlertSkipClick()
	{
		ClickSound();
		// A skip costs a fixed 50 cash. When short, the alert shows the missing amount, for
		// example 50 - 32 = 18.
		if (PlayerPrefs.GetInt ("TotalCash") >= 50)
		{
			PlayerPrefs.SetInt("OneTimeSound", 0);
			PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash")-50));
			
			GameObject target = GameObject.Find ("forSound");
			if (target)
			{
				Destroy(gameObject.GetComponent<AudioListener>());
				target.AddComponent<AudioListener>();
			}
			
			GameObject targetAd = GameObject.Find ("Add");
			if (targetAd)
			{
				GoogleMobileAdsDemoScript gma = targetAd.GetComponent<GoogleMobileAdsDemoScript>();
				gma.showIV();									// InterstitialAds
				gma.HideBannerAds();							// BannerAds
			}
			AudioListener.volume = 1;
			Application.LoadLevel("ChooseTaxi");
			
		}
		else
		{
			int temp = 50 - PlayerPrefs.GetInt ("TotalCash");
			BuyAlert.enabled = true;
			BuyAlertText.text = "You Need "+ temp +" More Cash to Continue with these Level ?";
		}
	}
	
	public void SkipAlertNoClick()
	{
		ClickSound();
		SkipAlert.enabled = false;
	}
	
	//GameOverTimeOutClick --> TimeSec(200)Click and TimeMin(400)Click
	public void TimeSecClick(int TimePrice)
	{
		ClickSound();
		// The price is passed in from the button. With integer division each 3 cash buys one
		// second, so 200 gives 66 s and 400 gives 133 s.
		if (PlayerPrefs.GetInt ("TotalCash") >= TimePrice)
		{
			PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash")-TimePrice));
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayAreaAlert.enabled = true;
			TimeOutAlert.enabled = false;
			
			//calc time TimePrice/3
			Timer += (TimePrice/3);
			// Clears both flags so the countdown runs again and a later win can still pay.
			GameLose = false;
			GameWin =false;
			Time.timeScale = 1;
			PlayAreaAlert.GetComponent<RCC_MobileButtons>().steeringWheel.enabled = true;
			UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<CarDriver>().enabled = true;
			UserTaxi[PlayerPrefs.GetInt("MyTaxi")].GetComponent<Rigidbody>().isKinematic = false;

		}
		else
		{
			int temp = TimePrice - PlayerPrefs.GetInt ("TotalCash");
			BuyAlert.enabled = true;
			BuyAlertText.text = "You Need "+ temp +" More Cash to Continue with these Level ?";
		}
	}
	
	public void BuyYesClick()
	{
		ClickSound();
		// Refreshes the coin display each time the shop opens, since cash may have changed.
		ShopCoinText.text = PlayerPrefs.GetInt ("TotalCash").ToString();
		BuyAlert.enabled = false;
		ShopAlert.enabled = true;
	}
	
	public void BuyNoClick()
	{
		ClickSound();
		BuyAlert.enabled = false;
	}
	
	//ShopClick
	public void ShopBackClick()
	{
		ClickSound();
		ShopAlert.enabled = false;
	}
	
	//Shop2500Click
	public void Shop2500Click()
	{
		ClickSound();
		
		GameObject target = GameObject.Find ("forSound");  // Used for shop
		if (target)
		{
			// Purchases are routed through the persistent sound object. Nothing happens if it is
			// absent.
			target.GetComponent<JalrolixInApp>().Buy2500InApp();
		}
	}	//End of Shop2500Click
	
	//Shop5500Click
	public void Shop5500Click()
	{
		ClickSound();
		
		GameObject target = GameObject.Find ("forSound");  // Used for shop
		if (target)
		{
			target.GetComponent<JalrolixInApp>().Buy5500InApp();
		}
	}	//End of Shop5500Click
	
	//Shop15500Click
	public void Shop15500Click()
	{
		ClickSound();
		
		GameObject target = GameObject.Find ("forSound");  // Used for shop
		if (target)
		{
			target.GetComponent<JalrolixInApp>().Buy15500InApp();
		}
	}	//End of Shop15500Click
	
	//Shop29900Click
	public void Shop29900Click()
	{
		ClickSound();
		
		GameObject target = GameObject.Find ("forSound");  // Used for shop
		if (target)
		{
			target.GetComponent<JalrolixInApp>().Buy29900InApp();
		}
	}	//End of Shop29900Click
	
	//Shop51500Click
	public void Shop51500Click()
	{
		ClickSound();
		
		GameObject target = GameObject.Find ("forSound");  // Used for shop
		if (target)
		{
			target.GetComponent<JalrolixInApp>().Buy51500InApp();
		}
	}	//End of Shop51500Click
}
