/*
 * Keeps one ad and settings object alive across scenes. Awake enforces a single instance and seeds
 * PlayerPrefs defaults on first run, and Start requests both interstitials. The bottom and top
 * banners are created lazily the first time each is shown in a session, tracked by the Banner and
 * BannerTop PlayerPrefs flags that Start clears. Every interstitial close or leave-app event
 * destroys both interstitials and requests them again. A show attempt that finds no loaded ad
 * checks connectivity and reloads them only if the check succeeds.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using System.Collections;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{

	/// <summary>
	/// Holds the first instance to reach Awake; Instance returns null until then.
	/// </summary>
	private static GoogleMobileAdsDemoScript instance = null;

	//start of Banner and Intertial Ads

	private BannerView bannerView;
	private BannerView bannerViewTop;

	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;

	// Use this for initialization
	void Start ()
	{	

		// The Banner flags persist in PlayerPrefs but the BannerView fields start null each
		// launch, so clearing them lets showB and showBTop create the views again in this session.
		PlayerPrefs.SetInt ("OneTimeSound", 0);
		PlayerPrefs.SetInt("MyTaxi",0);
		PlayerPrefs.SetInt("Banner",0);
		PlayerPrefs.SetInt("BannerTop",0);

		RequestInterstitial ();
		RequestInterstitialVideo ();
	}

	void OnApplicationQuit(){
		PlayerPrefs.SetInt("OneTimeSound",0);
	}

	public void ShowStartAppIntertial() {
	}

	public static GoogleMobileAdsDemoScript Instance {
		get {
			return instance;
		}
	}

	void Awake(){

		// A copy arriving with a later scene load is destroyed, and the return keeps it from
		// running the first-run seeding.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}

		DontDestroyOnLoad (this.gameObject);

		// PlayerPrefs.GetInt yields 0 for a missing key, so this block runs only until
		// FirstTimeInstall is written at its end.
		if (PlayerPrefs.GetInt ("FirstTimeInstall") == 0) {

			// Keys prefixed 0 to 4 hold per-car values; for example car 2 starts with brake and
			// speed level 4.
			PlayerPrefs.SetInt("0BrakeLevel",3);
			PlayerPrefs.SetInt("1BrakeLevel",3);
			PlayerPrefs.SetInt("2BrakeLevel",4);
			PlayerPrefs.SetInt("3BrakeLevel",4);
			PlayerPrefs.SetInt("4BrakeLevel",5);

			PlayerPrefs.SetInt("0SpeedLevel",3);
			PlayerPrefs.SetInt("1SpeedLevel",3);
			PlayerPrefs.SetInt("2SpeedLevel",4);
			PlayerPrefs.SetInt("3SpeedLevel",4);
			PlayerPrefs.SetInt("4SpeedLevel",5);

			PlayerPrefs.SetFloat("TaxiSpeed0",0.4f);
			PlayerPrefs.SetFloat("TaxiBrake0",0.3f);

			PlayerPrefs.SetFloat("TaxiSpeed1",0.45f);
			PlayerPrefs.SetFloat("TaxiBrake1",0.35f);

			PlayerPrefs.SetFloat("TaxiSpeed2",0.4f);
			PlayerPrefs.SetFloat("TaxiBrake2",0.4f);

			PlayerPrefs.SetFloat("TaxiSpeed3",0.5f);
			PlayerPrefs.SetFloat("TaxiBrake3",0.35f);

			PlayerPrefs.SetFloat("TaxiSpeed4",0.45f);
			PlayerPrefs.SetFloat("TaxiBrake4",0.4f);

			// Only car 0 starts unlocked, and its price is 0.
			PlayerPrefs.SetInt ("0UnLock", 1);
			PlayerPrefs.SetInt ("1UnLock", 0);
			PlayerPrefs.SetInt ("2UnLock", 0);
			PlayerPrefs.SetInt ("3UnLock", 0);
			PlayerPrefs.SetInt ("4UnLock", 0);

			PlayerPrefs.SetInt ("0Price", 0);
			PlayerPrefs.SetInt ("1Price", 1500);
			PlayerPrefs.SetInt ("2Price", 3000);
			PlayerPrefs.SetInt ("3Price", 5000);
			PlayerPrefs.SetInt ("4Price", 7000);

			PlayerPrefs.SetInt ("TotalCash", 500);

			// Concatenation gives keys such as "3BuyColor0", marking colour 0 as owned for each of
			// the five cars.
			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt (i + "BuyColor0", 1);
			}

			PlayerPrefs.SetInt ("Map0UnlockLevel", 0);
			PlayerPrefs.SetInt ("Map1UnlockLevel", 1);
			PlayerPrefs.SetInt ("Map2UnlockLevel", 0);

			PlayerPrefs.SetInt ("Map0UnlockLevelPrice", 30000);
			PlayerPrefs.SetInt ("Map1UnlockLevelPrice", 0);
			PlayerPrefs.SetInt ("Map2UnlockLevelPrice", 5000);

			// Every car gets the same colour prices, 300 for colour 0 rising by 50 to 650 for
			// colour 7.
			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt (i + "ColorPrice0", 300);
				PlayerPrefs.SetInt (i + "ColorPrice1", 350);
				PlayerPrefs.SetInt (i + "ColorPrice2", 400);
				PlayerPrefs.SetInt (i + "ColorPrice3", 450);
				PlayerPrefs.SetInt (i + "ColorPrice4", 500);
				PlayerPrefs.SetInt (i + "ColorPrice5", 550);
				PlayerPrefs.SetInt (i + "ColorPrice6", 600);
				PlayerPrefs.SetInt (i + "ColorPrice7", 650);
			}

			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt (i + "CurrentColor", 0);
				PlayerPrefs.SetInt ("TaxiSpeedLevel" + i, 0);
				PlayerPrefs.SetInt ("TaxiBrakeLevel" + i, 0);
			}

			// Any nonzero value marks seeding as done.
			PlayerPrefs.SetInt ("FirstTimeInstall", 12345);
		}

	}

	public void  showB(){

		// A zero flag means no bottom banner exists yet this session; setting it nonzero prevents
		// a second BannerView on later calls.
		if (PlayerPrefs.GetInt("Banner") == 0) {
			RequestBanner ();
			PlayerPrefs.SetInt("Banner",123458);
		}

		// Show runs on every call, including the first, right after LoadAd is requested.
		bannerView.Show ();
	}

	/// <summary>
	/// Relies on showB having created bannerView earlier in this session.
	/// </summary>
	public void  HideBannerAds(){
		bannerView.Hide ();
	}


	public void  showBTop(){

		// Same lazy creation as showB, using the BannerTop flag for the top banner.
		if (PlayerPrefs.GetInt("BannerTop") == 0) {
		RequestBannerTop (); 
		PlayerPrefs.SetInt("BannerTop",123458);
		}

		bannerViewTop.Show ();
	}

	public void  HideBannerAdsTop(){
		// Relies on showBTop having created bannerViewTop earlier in this session.
		bannerViewTop.Hide ();
	}

	public void  showI(){
		ShowInterstitial ();
	}

	public void  showIV(){
		ShowInterstitialVideo ();
	}

	/// <summary>
	/// Shares every interstitial handler with RequestInterstitial, so a close on either ad rebuilds
	/// both.
	/// </summary>
	private void RequestInterstitialVideo(){

		//Real

		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// Create an interstitial.
		this.interstitialVideo = new InterstitialAd (adUnitId);

		// Register for ad events.
		this.interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		this.interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitialVideo.AdOpened += HandleInterstitialOpened;
		this.interstitialVideo.AdClosing += HandleInterstitialClosing;
		this.interstitialVideo.AdClosed += HandleInterstitialClosed;
		this.interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitialVideo.LoadAd (createAdRequest());
	}

	private void RequestBanner(){



		//Real
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// SmartBanner sizes the ad to the screen width; this view sits at the bottom.
		this.bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);


		// Register for ad events.
		this.bannerView.AdLoaded += HandleAdLoaded;
		this.bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		this.bannerView.AdOpened += HandleAdOpened;
		this.bannerView.AdClosing += HandleAdClosing;
		this.bannerView.AdClosed += HandleAdClosed;
		this.bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerView.LoadAd (createAdRequest());
	}


	private void RequestBannerTop(){
		//Real

		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// Same setup as RequestBanner but placed at the top of the screen.
		this.bannerViewTop = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Top);

		// Register for ad events.
		this.bannerViewTop.AdLoaded += HandleAdLoaded;
		this.bannerViewTop.AdFailedToLoad += HandleAdFailedToLoad;
		this.bannerViewTop.AdOpened += HandleAdOpened;
		this.bannerViewTop.AdClosing += HandleAdClosing;
		this.bannerViewTop.AdClosed += HandleAdClosed;
		this.bannerViewTop.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerViewTop.LoadAd (createAdRequest());
	}

	private void RequestInterstitial()
	{
		//Real

		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += HandleInterstitialOpened;
		this.interstitial.AdClosing += HandleInterstitialClosing;
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitial.LoadAd(createAdRequest());
	}

	/// <summary>
	/// Builds a fresh request for every load, adding test devices, a keyword, targeting values and
	/// a background colour extra.
	/// </summary>
	private AdRequest createAdRequest(){

		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	private void ShowInterstitial(){

		// The coroutine lets the show wait briefly without blocking the caller.
		StartCoroutine (addInterstitial ());


	}

	private IEnumerator addInterstitial(){
		// Waits 0.2 seconds of scaled time before checking whether the ad has loaded.
		yield return new WaitForSeconds(0.2f);

		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
		}else{
			print("Interstitial is not ready yet.");
			Request_GoogleADS_Chek_Conn ();
		}

	}

	private void ShowInterstitialVideo(){

		StartCoroutine (addInterstitialVideo ());


	}

	/// <summary>
	/// Same flow as addInterstitial, applied to the video interstitial.
	/// </summary>
	private IEnumerator addInterstitialVideo(){

		yield return new WaitForSeconds(0.2f);

		if(this.interstitialVideo.IsLoaded()){
			this.interstitialVideo.Show();
		}else {
			print("Interstitial is not ready yet.");
			Request_GoogleADS_Chek_Conn ();
		}

	}


	#region Banner callback handlers
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");

	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);

	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");

	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
		// Destroying then requesting both ads means each shown interstitial is replaced by a newly
		// loading one.
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial ();
		RequestInterstitialVideo ();

		// ExitAdd equal to 1 makes the close of an interstitial quit the application; the flag is
		// then set to 12345.
		if (PlayerPrefs.GetInt ("ExitAdd") == 1) {
			Application.Quit();
			PlayerPrefs.SetInt ("ExitAdd", 12345);
		}
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");

		// Repeats the rebuild done in HandleInterstitialClosing, replacing whatever that handler
		// just requested.
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial ();
		RequestInterstitialVideo ();

	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");

		// Leaving the app through an ad also triggers a rebuild of both interstitials.
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}
	#endregion

	//end of Banner and Intertial Ads

	public void RateUsLink(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE_ID");
	}

	public void MoreGamesLink(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	/// <summary>
	/// Lets other scripts force a reload of both interstitials regardless of connectivity.
	/// </summary>
	public void Request_GoogleADS(){
		interstitial.Destroy();
		RequestInterstitial ();
		interstitialVideo.Destroy ();
		RequestInterstitialVideo ();
	}

	public void Request_GoogleADS_Chek_Conn(){
		// Started by name, which matches the private coroutine method below.
		StartCoroutine ("checkInternetConnectionGoogle");
	}

	/// <summary>
	/// Fetches a web page; a null error means it was reached, and only then are both interstitials
	/// rebuilt. On failure nothing is retried until the next show attempt.
	/// </summary>
	IEnumerator checkInternetConnectionGoogle () {
		WWW www = new WWW("http://google.com");
		yield return www;

		if (www.error == null) {
			interstitial.Destroy();
			RequestInterstitial ();
			interstitialVideo.Destroy ();
			RequestInterstitialVideo ();
		}
	}

}
