using UnityEngine;

/// <summary>
/// Lives on "forSound" with JalrolixInApp and the AudioListener, and lasts across scenes: menu
/// music, level music, the button click and the horn.
/// </summary>
public class BGSound : MonoBehaviour {

	private static BGSound instance = null;

	public AudioSource BG;
	public AudioSource PlayAreaBG;
	public AudioSource BTSound;
	public AudioSource Horn;

	// Keeps one instance across scenes, in the same way as GoogleMobileAdsDemoScript.
	void Awake(){
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	// Music that already plays goes on rather than starting again.
	public void bgPlay(){
		if (!BG.isPlaying)
			BG.Play ();
	}

	public void bgStop(){
		BG.Stop ();
	}

	public void playAreaPlay(){
		if (!PlayAreaBG.isPlaying)
			PlayAreaBG.Play ();
	}

	public void playAreaStop(){
		PlayAreaBG.Stop ();
	}

	public void BTEffect(){
		BTSound.Play ();
	}

	public void HornPlay(){
		Horn.Play ();
	}

	public void HornStop(){
		Horn.Stop ();
	}
}
