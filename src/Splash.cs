/*
 * Drives a main menu: on start it hides its three overlay canvases, applies first-run sound
 * defaults and highlights the saved control scheme. Control choice and sound state live in
 * PlayerPrefs, so they persist across sessions and can be read by other scenes. Audio and purchase
 * calls go to components on a scene object named "forSound", which is looked up by name at each
 * use. Update keeps every coin label in step with the stored total and opens the exit dialog on
 * Escape.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
	public Canvas Setting;
	public Canvas ShopAlert;
	public Canvas ExitAlert;

	public RawImage Tilt;
	public RawImage Button;
	public RawImage Steering;

	/// <summary>
	/// MidT[1] marks the selected control option and MidT[0] the unselected ones, so Start and the
	/// three selector methods need at least two entries.
	/// </summary>
	public Texture[] MidT;

	public RawImage MusicImg;
	/// <summary>
	/// MusicT[0] is shown while music plays, MusicT[1] while it is stopped.
	/// </summary>
	public Texture[] MusicT;

	public Text[] CoinText;


	void Start ()
	{
		Time.timeScale=1f;
		Setting.enabled = false;
		ShopAlert.enabled = false;
		ExitAlert.enabled = false;

		// "FCheck" reads 0 until this block stores 50, so it runs once. On that run, musicOnOff
		// sees "sound1" as 0, stops music and sets "sound1" and "soundImage" to 1, and the next
		// lines set both back to 0.
		int onetime = PlayerPrefs.GetInt ("FCheck");
		if (onetime == 0) {
			musicOnOff ();
			PlayerPrefs.SetInt ("FCheck", 50);
			PlayerPrefs.SetInt ("sound1", 0);
			PlayerPrefs.SetInt ("soundImage", 0);
		}

		// On the first run both blocks fire: musicOnOff has just set "allSound" to 1, and
		// VolumeONOFF then reads "soundImage" as 0 and restarts the music.
		int forOneTimeSoundSet = PlayerPrefs.GetInt ("allSound");
		if (forOneTimeSoundSet == 1) {
			if (PlayerPrefs.GetInt ("OneTimeSound") == 0) {
				VolumeONOFF ();
				PlayerPrefs.SetInt ("OneTimeSound", 12345);
			}
		}

		// Codes match the selector methods: 0 is steering, 1 is tilt, 2 is button. An unset key
		// reads 0, so steering is the default, and any other value leaves the editor textures.
		if (PlayerPrefs.GetInt ("Controller") == 0) {
			Tilt.texture = MidT [0];
			Button.texture = MidT [0];
			Steering.texture = MidT [1];
		} else if (PlayerPrefs.GetInt ("Controller") == 1) {
			Tilt.texture = MidT [1];
			Button.texture = MidT [0];
			Steering.texture = MidT [0];
		} else if (PlayerPrefs.GetInt ("Controller") == 2) {
			Tilt.texture = MidT [0];
			Button.texture = MidT [1];
			Steering.texture = MidT [0];
		}

	}

	/// <summary>
	/// Plays the button effect unless "sound1" is 1, and does nothing if "forSound" is absent.
	/// </summary>
	void ClickSound(){
		int volume = PlayerPrefs.GetInt ("sound1");
		if (volume != 1) {
			GameObject myBGSound = GameObject.Find ("forSound");

			if (myBGSound)
			{
				BGSound SoundBt = myBGSound.GetComponent <BGSound> (); 
				SoundBt.BTEffect ();
			}
		}
	}



	void Update ()
	{
		for (int i = 0; i < CoinText.Length; i++) {
			// Rereads the stored total for every label on every frame, so purchases made elsewhere
			// show up at once.
			CoinText [i].text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			ExitAlert.enabled = true;
		}
	}


	/// <summary>
	/// Toggles on "sound1": 0 stops music and stores 1, anything else plays it and stores 0. Unlike
	/// ClickSound, it does not check that "forSound" exists.
	/// </summary>
	public void  musicOnOff (){
		int volume = PlayerPrefs.GetInt ("sound1");
		if(volume==0){
			GameObject musicMute = GameObject.Find ("forSound");
			BGSound mute = musicMute.GetComponent <BGSound> ();
			mute.bgStop ();
			mute.playAreaStop ();
			MusicImg.texture = MusicT [1];
			PlayerPrefs.SetInt ("sound1" , 1);
			PlayerPrefs.SetInt ("allSound",1);
			PlayerPrefs.SetInt ("soundImage", 1);


		}else {
			GameObject musicMute = GameObject.Find ("forSound");
			BGSound mute = musicMute.GetComponent <BGSound> ();
			mute.bgPlay ();
			mute.playAreaStop ();
			MusicImg.texture = MusicT [0];
			PlayerPrefs.SetInt ("sound1" , 0);
			PlayerPrefs.SetInt ("allSound",1);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
	}

	/// <summary>
	/// Does not toggle or write prefs; it only applies the stored "soundImage" state to the audio
	/// and icon.
	/// </summary>
	public void  VolumeONOFF (){
		int sfx = PlayerPrefs.GetInt ("soundImage");
		if(sfx!=1){
			GameObject musicvolume = GameObject.Find ("forSound");
			BGSound volume = musicvolume.GetComponent <BGSound> ();
			volume.bgPlay ();
			volume.playAreaStop ();
			MusicImg.texture = MusicT [0];
		}else{
			GameObject musicvolume = GameObject.Find ("forSound");
			BGSound volume = musicvolume.GetComponent <BGSound> ();
			volume.bgStop ();
			volume.playAreaStop ();
			MusicImg.texture = MusicT [1];
		}
	}


	public void  SettingClick (){
		ClickSound ();
		Setting.enabled = true;
	}

	public void SettingOKClick(){
		ClickSound ();
		Setting.enabled = false;
	}

	/// <summary>
	/// Each selector stores its code and repeats the texture mapping used in Start.
	/// </summary>
	public void acceleration(){
		ClickSound ();
		PlayerPrefs.SetInt ("Controller", 1);
		Tilt.texture = MidT [1];
		Button.texture = MidT [0];
		Steering.texture = MidT [0];
	}

	public void button(){
		ClickSound ();
		PlayerPrefs.SetInt ("Controller", 2);
		Tilt.texture = MidT [0];
		Button.texture = MidT [1];
		Steering.texture = MidT [0];
	}

	public void wheel(){
		ClickSound ();
		PlayerPrefs.SetInt ("Controller", 0);
		Tilt.texture = MidT [0];
		Button.texture = MidT [0];
		Steering.texture = MidT [1];
	}





	public void PlayClick ()
	{
		ClickSound ();
		Application.LoadLevel ("ChooseTaxi");
	}

	/// <summary>
	/// Opening the shop closes settings, so only one of these overlays shows.
	/// </summary>
	public void ShopClick (){
		ClickSound ();
		ShopAlert.enabled = true;
		Setting.enabled = false;
	}

	public void ShopBackClick ()
	{
		ClickSound ();
		ShopAlert.enabled = false;
	}



	/// <summary>
	/// Each purchase button forwards to the purchase component on "forSound" and does nothing if
	/// that object is missing.
	/// </summary>
	public void Shop2500Click(){
		ClickSound ();
		GameObject myBGSound = GameObject.Find ("forSound");
		if (myBGSound) {
			myBGSound.GetComponent<JalrolixInApp> ().Buy2500InApp ();
		}
	}
	public void Shop5500Click(){
		ClickSound ();
		GameObject myBGSound = GameObject.Find ("forSound");
		if (myBGSound) {
			myBGSound.GetComponent<JalrolixInApp> ().Buy5500InApp ();
		}}
	public void Shop15500Click(){
		ClickSound ();
		GameObject myBGSound = GameObject.Find ("forSound");
		if (myBGSound) {
			myBGSound.GetComponent<JalrolixInApp> ().Buy15500InApp ();
		}}
	public void Shop29900Click(){
		ClickSound ();
		GameObject myBGSound = GameObject.Find ("forSound");
		if (myBGSound) {
			myBGSound.GetComponent<JalrolixInApp> ().Buy29900InApp ();
		}}
	public void Shop51500Click(){
		ClickSound ();
		GameObject myBGSound = GameObject.Find ("forSound");
		if (myBGSound) {
			myBGSound.GetComponent<JalrolixInApp> ().Buy51500InApp ();
		}}


		
	public void ExitYesClick ()
	{
		ClickSound ();
		StartCoroutine ("ExitYesPress");

	}
	/// <summary>
	/// Waits for the web request to finish, sets "ExitAdd" to 1 only if it succeeded, and quits in
	/// both cases.
	/// </summary>
	IEnumerator ExitYesPress ()
	{
		WWW www = new WWW ("http://google.com");

		yield return www;

		if (www.error == null) {
			PlayerPrefs.SetInt ("ExitAdd", 1);
			Application.Quit ();
		} else {
			Application.Quit ();
		}

		StopCoroutine ("ExitYesPress");
	}

	public void ExitNoClick ()
	{
		ClickSound ();
		ExitAlert.enabled = false;
	}

	public void PrivacyPolicyClick(){
		// Opens the privacy page externally without a click sound.
		Application.OpenURL ("http://studio.example/privacy_policy.php");
	}

}
