/*
 * A level-select screen that shows three map buttons as a rotating carousel and reads each map's
 * state from PlayerPrefs keys built as "Map" + index + suffix. Start fills the labels and locks
 * from those keys. A swipe (EasyTouch touch-down then touch-up) or a side button rotates the
 * carousel through three states: it reorders the buttons, plays an animation and rewires which
 * button plays and which ones rotate. PlayClick loads a map whose price is zero or opens the buy
 * dialog, and BuyYesClick deducts TotalCash and zeroes that price. The shop buttons forward to an
 * in-app component on the "forSound" object.
 */
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class ChooseLevel : MonoBehaviour
{
    public Canvas ShopAlert, BuyAlert;
    public Text BuyAlertText;
    public Text[] CoinText;
    public Text[] LevelNoText;
    public Text[] LevelPriceText;
    public Animation Level;
    public   Button[] LevelNo;
    public Texture[] ChangeLevelT;
    public  RawImage[] Locks;
    public  RawImage[] Yes_No;

	/// <summary>
	/// Of the three anim flags exactly one is true at a time, and it marks the current carousel
	/// state. LeftSwipe and RightSwipe are set during touch-down and consumed on touch-up.
	/// </summary>
	private bool anim123=true , anim312 , anim231 , LeftSwipe , RightSwipe;
	/// <summary>
	/// Index of the button in the centre slot, set only by ChangeMethods and used by every purchase
	/// and play step.
	/// </summary>
	private int SelectLevelNo ;
	private bool BuyLevel;
    public	RawImage Ok;
	
    /// <summary>
    /// Vector2.zero means no touch is in progress; On_TouchUp resets it.
    /// </summary>
    Vector2 startPos = Vector2.zero;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		ShopAlert.enabled=false ;
		BuyAlert.enabled = false ;
		// Matches the initial anim123 state: button 0 on the left, 1 in the centre (play), 2 on
		// the right.
		ChangeMethods (0,1,2);


		// An UnlockLevel of 0 means the map is locked, so the price and lock are shown. A price of
		// 0 means the map is bought, so the level number shows on texture 1. Otherwise the price
		// still shows. LevelPriceText and Locks must be at least as long as LevelNoText.
		for (int i = 0; i < LevelNoText.Length; i++) {
			LevelNoText [i].text = PlayerPrefs.GetInt ("Map" + i + "UnlockLevel").ToString ();
			
			if (PlayerPrefs.GetInt ("Map" + i + "UnlockLevel") == 0) {
				LevelNoText [i].gameObject.SetActive (false);
				LevelPriceText [i].transform.parent.GetComponent<RawImage> ().texture = ChangeLevelT [0];
				LevelPriceText [i].text = PlayerPrefs.GetInt ("Map" + i + "UnlockLevelPrice").ToString ();
			} 
			else if (PlayerPrefs.GetInt ("Map" + i + "UnlockLevelPrice") == 0) {
				LevelPriceText [i].transform.parent.GetComponent<RawImage> ().texture = ChangeLevelT [1];
				LevelPriceText [i].gameObject.SetActive (false);
			} 
			else {
				LevelNoText [i].gameObject.SetActive (false);
				LevelPriceText [i].transform.parent.GetComponent<RawImage> ().texture = ChangeLevelT [0];
				LevelPriceText [i].text = PlayerPrefs.GetInt ("Map" + i + "UnlockLevelPrice").ToString ();
			}

			if (PlayerPrefs.GetInt ("Map" + i + "UnlockLevel") == 0) {
				Locks [i].gameObject.SetActive (true);
			} else {
				Locks [i].gameObject.SetActive (false);
			}
		}

		// A stored 0 means the key was never set, so sound is applied once and then the marker is
		// stored to skip this on later loads.
		if (PlayerPrefs.GetInt("OneTimeSound") == 0) {
			VolumeONOFF();
			PlayerPrefs.SetInt("OneTimeSound", 12345);
		}

		 
// Ads are Perform here

		GameObject	AddGameObject = GameObject.Find ("Add");
		if(AddGameObject)
		{
			AddGameObject.GetComponent <GoogleMobileAdsDemoScript>().showB();
		}
	}
	/// <summary>
	/// A soundImage of 1 stops the background music and any other value plays it; both branches
	/// stop the play-area sound. Needs a "forSound" object with BGSound, because the result of Find
	/// is not checked here.
	/// </summary>
	void VolumeONOFF() {
		int sfx = PlayerPrefs.GetInt("soundImage");
		if (sfx != 1) {
			GameObject musicvolume = GameObject.Find("forSound");
			BGSound volume = musicvolume.GetComponent<BGSound>();
			volume.bgPlay();
			volume.playAreaStop();
		} 
		else
		{
			GameObject musicvolume = GameObject.Find("forSound");
			BGSound volume = musicvolume.GetComponent<BGSound>();
			volume.bgStop();
			volume.playAreaStop();
			
		}
		
	}
    void OnEnable()
    {
        EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
    }

    /// <summary>
    /// The events are static, so unsubscribing keeps a destroyed screen from receiving touches.
    /// </summary>
    void OnDestroy()
    {
        EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
    }
    /// <summary>
    /// The first touch-down of a gesture records the start. Direction flags change only past 40
    /// units of horizontal travel: a start of x=300 and a current x=250 give 50, so a swipe
    /// reported as Left sets RightSwipe.
    /// </summary>
    private void On_TouchDown(Gesture gesture)
    {
		if(startPos == Vector2.zero)
		{
			startPos = gesture.position;
		}	

		if (gesture.swipe == EasyTouch.SwipeDirection.Left) 
		{
			if(((startPos.x - gesture.position.x) > 40) )
			{
				LeftSwipe= false;
				RightSwipe = true;
			}
		} 
		else if(gesture.swipe == EasyTouch.SwipeDirection.Right) 
		{
			if(((startPos.x - gesture.position.x) < -40))
			{
				RightSwipe = false;
				LeftSwipe = true;
			}
		}
    }

	/// <summary>
	/// Applies the same transitions as LeftClick and RightClick but without the click sound, then
	/// clears both flags and the start position so the next touch begins fresh.
	/// </summary>
	private void On_TouchUp(Gesture gesture)
	{
		if (LeftSwipe) {
			if (anim123) {
					ChangeSiblingIndex (0,1,2);
					Level.Play ("Anim1");
				anim312 = true;
				anim123 = false;
				ChangeMethods (2,0,1);
			}
			 else if (anim312) {
					ChangeSiblingIndex (2,0,1);
					Level.Play ("Anim3");
				anim312 = false;
				anim231 = true;
				ChangeMethods (1,2,0);
			} 
			else if (anim231) {
						ChangeSiblingIndex (1,2,0);
						Level.Play ("Anim6");
						anim231 = false;
						anim123 = true;
				ChangeMethods (0,1,2);
			}
		}

		else if (RightSwipe) {
			if (anim123) {
					ChangeSiblingIndex (2,1,0);
					Level.Play ("Anim2");
				anim231 = true;
				anim123 = false;
				ChangeMethods (1,2,0);
			}
			 else if(anim231) {
					ChangeSiblingIndex (0,2,1);
					Level.Play ("Anim5");
					anim231 = false;
					anim312 = true;
				ChangeMethods (2,0,1);
			}
			 else if (anim312) {
					ChangeSiblingIndex (1,0,2);
					Level.Play ("Anim4");
					anim312 = false;
					anim123 = true;
				ChangeMethods (0,1,2);
			}
		}

		RightSwipe = false;
		LeftSwipe = false;
		startPos = Vector2.zero;
	}

    void ClickSound()
    {
        int volume = PlayerPrefs.GetInt("sound1");
        if (volume != 1)
        {
            GameObject myBGSound = GameObject.Find("forSound");
            if (myBGSound)
            {
                BGSound SoundBt = myBGSound.GetComponent<BGSound>();
                SoundBt.BTEffect();
            }
        }
    }

	/// <summary>
	/// The coin labels are refreshed every frame from TotalCash, so purchases show up without any
	/// callback.
	/// </summary>
	void Update()
	{
		for (int i = 0; i < CoinText.Length; i++) {
			CoinText [i].text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		}
		
	}
	public void ShopClick()
	{
		ClickSound ();
		ShopAlert.enabled = true ;
	}
	public void ShopBackClick()
	{
		ClickSound ();
		ShopAlert.enabled = false ;
	}
	public void BackClick()
	{
		ClickSound ();

		// Ads are Perform here
		GameObject	AddGameObject = GameObject.Find ("Add");
		if (AddGameObject)
		{
			AddGameObject.GetComponent <GoogleMobileAdsDemoScript>().HideBannerAds();
		}

		Application.LoadLevel ("ChooseTaxi");
	}
	public void PlayClick()
	{
		ClickSound ();
		// A price of 0 means the map is owned: the selected index and its unlock level are stored
		// for the next scene, then Loading is loaded.
		if(PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevelPrice") == 0)
		{
			PlayerPrefs.SetInt("Map", SelectLevelNo);
			PlayerPrefs.SetInt ("Map" + SelectLevelNo + "Level", PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevel"));
			Application.LoadLevel ("Loading");
		}
		else
		{
			// Map 0 with a nonzero price does nothing.
			if(SelectLevelNo == 0)
				return ;

			if(PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevel")== 0)
			{
				BuyAlert.enabled = true;
				BuyAlertText.text = "You Need to Finish all Levels of First Mode!";
				BuyLevel = false;
				Yes_No[0].enabled = false ;
				Yes_No[1].enabled = false ;
				Ok.enabled = true ;
			}
			else if(PlayerPrefs.GetInt ("TotalCash") >= PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevelPrice"))
			{
				BuyAlert.enabled = true;
				BuyAlertText.text = "Are You Sure You Want to Unlock these Level ?";
				BuyLevel = true;
				Yes_No[0].enabled = true ;
				Yes_No[1].enabled = true ;
				Ok.enabled = false ;
			}
			else
			{
				// Shortfall example: a price of 5000 with 3200 cash shows 1800. BuyLevel stays
				// false, so Yes opens the shop instead of buying.
				string text = (PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevelPrice") - PlayerPrefs.GetInt ("TotalCash")).ToString();
				BuyAlertText.text = "You Need " + text +" More Cash to Unlock these Level ?";
				BuyAlert.enabled = true;
				BuyLevel = false;
				Yes_No[0].enabled = true ;
				Yes_No[1].enabled = true ;
				Ok.enabled = false ;
			}
		}
	}

	public void LeftClick()
	{
		ClickSound ();
		if (anim123) {
			ChangeSiblingIndex (0,1,2);
			Level.Play ("Anim1");
			anim312 = true;
			anim123 = false;
			ChangeMethods (2,0,1);
		}
		else if (anim312) {
			ChangeSiblingIndex (2,0,1);
			Level.Play ("Anim3");
			anim312 = false;
			anim231 = true;
			ChangeMethods (1,2,0);
		}
		else if (anim231) {
			ChangeSiblingIndex (1,2,0);
			Level.Play ("Anim6");
			anim231 = false;
			anim123 = true;
			ChangeMethods (0,1,2);
		}
	}

	public void RightClick()
	{
		ClickSound ();
		if (anim123) {
			ChangeSiblingIndex (2,1,0);
			Level.Play ("Anim2");
			anim231 = true;
			anim123 = false;
			ChangeMethods (1,2,0);
		}
		else if(anim231) {
			ChangeSiblingIndex (0,2,1);
			Level.Play ("Anim5");
			anim231 = false;
			anim312 = true;
			ChangeMethods (2,0,1);
		}
		else if (anim312) {
			ChangeSiblingIndex (1,0,2);
			Level.Play ("Anim4");
			anim312 = false;
			anim123 = true;
			ChangeMethods (0,1,2);
		}
	}

	/// <summary>
	/// Listeners are cleared first so they don't stack across rotations. For example, LeftClick
	/// from the first state calls (2,0,1): button 2 rotates left, button 0 plays and becomes
	/// SelectLevelNo, and button 1 rotates right.
	/// </summary>
	void ChangeMethods(int LC , int PC , int RC)
	{
		foreach (Button BTN in LevelNo) {
			BTN.onClick.RemoveAllListeners();
		}

		LevelNo [LC].onClick.AddListener (LeftClick);
		LevelNo [PC].onClick.AddListener (PlayClick);
		LevelNo [RC].onClick.AddListener (RightClick);
		SelectLevelNo = PC;		
	}

	/// <summary>
	/// Each call moves a button to index 0, so the last one ends up first. The final order is
	/// Third, Second, First, and First is drawn on top.
	/// </summary>
	void ChangeSiblingIndex(int First , int Second , int Third)
	{
		LevelNo[First].transform.SetSiblingIndex(0);
		LevelNo[Second].transform.SetSiblingIndex(0);
		LevelNo[Third].transform.SetSiblingIndex(0);
	}

	public void BuyYesClick()
	{
		ClickSound ();
		if(BuyLevel)
		{
			// Cash is not checked again here; this relies on PlayClick having set BuyLevel only
			// when TotalCash covered the price.
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevelPrice"));
			PlayerPrefs.SetInt ("Map" + SelectLevelNo + "UnlockLevelPrice" , 0);
			LevelPriceText [SelectLevelNo].gameObject.SetActive (false);
			Locks [SelectLevelNo].gameObject.SetActive (false);
			LevelNoText [SelectLevelNo].gameObject.SetActive (true);
			// Mirrors the "bought" branch of Start so the screen matches what the next load will
			// show.
			LevelPriceText [SelectLevelNo].transform.parent.GetComponent<RawImage> ().texture = ChangeLevelT [1];
			LevelNoText [SelectLevelNo].text = PlayerPrefs.GetInt ("Map" + SelectLevelNo + "UnlockLevel").ToString ();
		}
		else
		{
			// Yes after the locked or not-enough-cash message leads to the shop.
			ShopAlert.enabled = true ;
		}
		BuyAlert.enabled = false ;
	}

	public void BuyNoClick()
	{
		ClickSound ();
		BuyAlert.enabled = false ;
	}

	/// <summary>
	/// Each shop button plays the click sound and, only if "forSound" exists, calls the matching
	/// purchase on its JalrolixInApp component.
	/// </summary>
	public void Shop2500Click()
	{
		ClickSound ();
		GameObject Inapp = GameObject.Find ("forSound");
		if (Inapp) {
			Inapp.GetComponent<JalrolixInApp> ().Buy2500InApp ();
		}
	}
	public void Shop5500Click()
	{
		ClickSound ();
		GameObject Inapp = GameObject.Find ("forSound");
		if (Inapp) {
			Inapp.GetComponent<JalrolixInApp> ().Buy5500InApp ();
		}
	}
	public void Shop15500Click()
	{
		ClickSound ();
		GameObject Inapp = GameObject.Find ("forSound");
		if (Inapp) {
			Inapp.GetComponent<JalrolixInApp> ().Buy15500InApp ();
		}
	}
	public void Shop29900Click()
	{
		ClickSound ();
		GameObject Inapp = GameObject.Find ("forSound");
		if (Inapp) {
			Inapp.GetComponent<JalrolixInApp> ().Buy29900InApp ();
		}
	}
	public void Shop51500Click()
	{
		ClickSound ();
		GameObject Inapp = GameObject.Find ("forSound");
		if (Inapp) {
			Inapp.GetComponent<JalrolixInApp> ().Buy51500InApp ();
		}
	}
}
