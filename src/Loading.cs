/*
 * Prepares and loads the PlayArea scene. Start writes TargetTime for the chosen map and level and
 * hides the bottom banner. It then begins loading PlayArea asynchronously with activation held
 * back while a counter fills a progress bar, and activates the scene once the counter reaches 100.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Loading : MonoBehaviour
{

	public Image LevelSCR;
	public Text LevelText;
	AsyncOperation ASY;
	float COUNTER;

	void Start()
	{
		// Resetting the time scale matters because WaitForSeconds uses scaled time and would stall
		// the counter if a previous scene had paused time.
		Time.timeScale = 1;

		PlayerPrefs.SetInt ("SelectLevel",1);

		SetLevel ();

		// The ad object may be absent, for example when this scene runs without the first scene,
		// so the banner is hidden only when it is found.
		GameObject adsObj = GameObject.Find("Add");

		if (adsObj) {
			GoogleMobileAdsDemoScript gscr = adsObj.GetComponent<GoogleMobileAdsDemoScript>();
			gscr.HideBannerAds ();
		}

		ASY = Application.LoadLevelAsync("PlayArea");
		// Holds the finished load back so the scene switches only when the counter completes.
		ASY.allowSceneActivation = false;
		StartCoroutine("StartCounter");

	}

	void SetLevel(){

		// Only maps 1 and 2 with levels 1 to 15 set a time; any other map or level leaves
		// TargetTime at its previous stored value.
		int map = PlayerPrefs.GetInt ("Map");

		if (map == 1) {

			int lev = PlayerPrefs.GetInt ("Map" + map + "Level");

			if (lev == 1) {
				
				PlayerPrefs.SetFloat ("TargetTime", 85);
			} else if (lev == 2) {
				
				PlayerPrefs.SetFloat ("TargetTime", 90);

			} else if (lev == 3) {
				
				PlayerPrefs.SetFloat ("TargetTime", 105);
			} else if (lev == 4) {
				PlayerPrefs.SetFloat ("TargetTime", 200);

			} else if (lev == 5) {
				PlayerPrefs.SetFloat ("TargetTime", 180);

			} else if (lev == 6) {
				PlayerPrefs.SetFloat ("TargetTime", 240);

			} else if (lev == 7) {
				PlayerPrefs.SetFloat ("TargetTime", 280);

			} else if (lev == 8) {
				PlayerPrefs.SetFloat ("TargetTime", 300);

			} else if (lev == 9) {
				PlayerPrefs.SetFloat ("TargetTime", 320);

			} else if (lev == 10) {
				PlayerPrefs.SetFloat ("TargetTime", 380);

			} else if (lev == 11) {
				PlayerPrefs.SetFloat ("TargetTime", 175);

			}
			else if (lev == 12) {
				PlayerPrefs.SetFloat ("TargetTime", 215);

			}
			else if (lev == 13) {
				PlayerPrefs.SetFloat ("TargetTime", 260);

			}
			else if (lev == 14) {
				PlayerPrefs.SetFloat ("TargetTime", 275);

			}
			else if (lev == 15) {
				PlayerPrefs.SetFloat ("TargetTime", 365);

			}

		} else if (map == 2) {

			int lev = PlayerPrefs.GetInt ("Map" + map + "Level");

			if (lev == 1) {
				
				PlayerPrefs.SetFloat ("TargetTime", 90);
			} else if (lev == 2) {
				
				PlayerPrefs.SetFloat ("TargetTime", 90);

			} else if (lev == 3) {
				
				PlayerPrefs.SetFloat ("TargetTime", 70);
			} else if (lev == 4) {
				PlayerPrefs.SetFloat ("TargetTime", 110);

			} else if (lev == 5) {
				PlayerPrefs.SetFloat ("TargetTime", 205);

			} else if (lev == 6) {
				PlayerPrefs.SetFloat ("TargetTime", 275);

			} else if (lev == 7) {
				PlayerPrefs.SetFloat ("TargetTime", 235);

			} else if (lev == 8) {
				PlayerPrefs.SetFloat ("TargetTime", 195);

			} else if (lev == 9) {
				PlayerPrefs.SetFloat ("TargetTime", 315);

			} else if (lev == 10) {
				PlayerPrefs.SetFloat ("TargetTime", 380);

			} else if (lev == 11) {
				PlayerPrefs.SetFloat ("TargetTime", 175);
			}
			else if (lev == 12) {
				PlayerPrefs.SetFloat ("TargetTime", 275);
			}
			else if (lev == 13) {
				PlayerPrefs.SetFloat ("TargetTime", 360);

			}
			else if (lev == 14) {
				PlayerPrefs.SetFloat ("TargetTime", 380);

			}
			else if (lev == 15) {
				PlayerPrefs.SetFloat ("TargetTime", 410);

			}
		}
	}

	IEnumerator StartCounter() 
	{
		while (true) 
		{
			// A zero wait still yields until the next frame, so the counter rises 2 per frame and
			// reaches 100 after 50 frames.
			yield return new WaitForSeconds(0.0f);
			COUNTER += 2;
			// Dividing by 100 maps the counter onto the Image fill range; for example 50 gives a
			// half-filled bar.
			LevelSCR.fillAmount = COUNTER / 100;
			LevelText.text = COUNTER.ToString() + "%";

			if(COUNTER>=100)
			{
				StopCoroutine("StartCounter");
				// Releases the held scene load so PlayArea activates.
				ASY.allowSceneActivation = true;
			}
		}
	}

}
