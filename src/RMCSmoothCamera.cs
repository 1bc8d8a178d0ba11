/*
 * A follow camera that trails the chosen taxi. ChooseTaxi activates only the taxi whose index is
 * stored under "MyTaxi", makes it the camera and minimap target, and turns off its child camera.
 * FixedUpdate picks the wanted yaw from the taxi's heading, flipped when it moves backward.
 * LateUpdate eases the camera's yaw and height toward that and places it behind the taxi.
 * CameraClick cycles through three views using cc.
 */
using UnityEngine;

public class RMCSmoothCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 5.0f;
	public float height = 2f;
	public float heightDamping = 5f;
	public float rotationDamping = 2f;
	/// <summary>
	/// View state: 0 is the default chase view, 1 is a higher and farther chase view, and 2 is the
	/// taxi's own child camera. CameraClick moves 0 to 1 to 2 and back to 0.
	/// </summary>
	public int cc;
	
	//Change Target (UserTaxi and MinimapTarget)
	public bl_MiniMap MinimapTarget;
	public GameObject[] UserTaxi;
	
	private Vector3 rotationVector;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
	}
	
	//Choose Taxi for Camera target and MiniMap target
	public void ChooseTaxi()
	{
		int IdTaxi = PlayerPrefs.GetInt("MyTaxi");
		
		foreach( GameObject childTaxi in UserTaxi)
		{
		    childTaxi.SetActive(false);
		}
		// IdTaxi must be a valid index into UserTaxi. Every taxi is deactivated first, so only
		// this one stays active.
		UserTaxi[IdTaxi].SetActive(true);
		target = UserTaxi[IdTaxi].transform;
		transform.position = target.position;
		MinimapTarget.m_Target = target.gameObject;
		if (target.GetComponentInChildren<Camera>())
		{
			target.GetComponentInChildren<Camera>().enabled = false;
		}
	}
	
	
	//Click Sound
	void ClickSound()
	{
		//On/Off BG sound (forSound gameobject is in PlayArea scene)
		int BGSoundInt = PlayerPrefs.GetInt("sound1");
		if (BGSoundInt != 1)
		{
			GameObject BGtarget = GameObject.Find ("forSound");
			if (BGtarget)
			{
				BGSound bgs = BGtarget.GetComponent<BGSound>();
				bgs.BTEffect();
			}
		}
	}	//End of ClickSound
	
	public void CameraClick()
	{
		ClickSound();
		int MapTemp = PlayerPrefs.GetInt("Map");
		
		if (cc == 0)
		{
			height = 3.0f;  		
			distance = 8.0f;
			cc=1;
			if (target.GetComponentInChildren<Camera>())
			{
				target.GetComponentInChildren<Camera>().enabled = false;
			}
		}
		else if (cc == 1)
		{
			// In state 2 the child camera renders while this camera keeps following. Image effects
			// are on for map 1, off for map 2, and left unchanged for any other map.
			cc = 2;
			if (target.GetComponentInChildren<Camera>())
			{
				target.GetComponentInChildren<Camera>().enabled = true;
				if (MapTemp == 1)
				{
					target.GetComponentInChildren<Camera>().GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
					target.GetComponentInChildren<Camera>().GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = true;
				}
				else if (MapTemp == 2)
				{
					target.GetComponentInChildren<Camera>().GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
					target.GetComponentInChildren<Camera>().GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = false;
				}
			}
		}
		else if (cc == 2)
		{
			if (target.GetComponentInChildren<Camera>())
			{
				target.GetComponentInChildren<Camera>().enabled = false;
			}
			height = 2.0f;  		
			distance = 6.0f;  	
			cc=0;
		}
	}
	
	void FixedUpdate ()
	{
		if (target)
		{
			// Velocity in the taxi's local frame. A z value below -0.5 means it is reversing, so
			// the wanted yaw is turned 180 degrees.
			if(target.InverseTransformDirection(target.GetComponent<Rigidbody>().velocity).z < -0.5)
			{
				//We want the camera and car to face the same way when reversing
				rotationVector.y = target.eulerAngles.y + 180;
			}
			else
				rotationVector.y = target.eulerAngles.y;
		}
	}
 
	void LateUpdate ()
	{
		if (!target)
			return;
 
		float wantedAngle = rotationVector.y;
		float wantedHeight = target.position.y + height;
 
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
 
		// Damping times deltaTime is the fraction of the gap closed each frame. For example,
		// rotationDamping 2 at 0.02 s frames closes 4% per frame. LerpAngle takes the short way
		// around 360 degrees.
		currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
 
		Quaternion currentRotation = Quaternion.Euler(0, currentAngle, 0);
 
		transform.position = target.position;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		// Steps back from the taxi, opposite the eased yaw. With distance 5 and yaw 0, the camera
		// sits 5 units along -z.
		transform.position -= currentRotation * Vector3.forward * distance;
 
		transform.LookAt(target);
	}
}
