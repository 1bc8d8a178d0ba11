/*
 * Runs the taxi's pickup and drop-off check every frame and loosens street poles it hits. When the
 * RCC_CarControllerV3 speed is below 5, all four wheels stand on ground tagged for pickup or
 * drop-off, and the car's heading matches the spot, it freezes the rigidbody and opens the door.
 * After 0.3 seconds it either calls a waiting passenger over or spawns one that walks away.
 * Char_Walk later closes the door and unfreezes the car. The hited flag lets each stop trigger
 * only once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarDriver : MonoBehaviour {

	/// <summary>
	/// Ground contacts filled by GetGroundHit; they are read only after all four calls report
	/// contact.
	/// </summary>
	WheelHit WheelHitFL;
	WheelHit WheelHitFR;

	WheelHit WheelHitRL;
	WheelHit WheelHitRR;

	/// <summary>
	/// Arms a stop: true until a stop triggers, then false until the car reaches speed 5 or stands
	/// on other ground, so door and passenger actions run once per stop.
	/// </summary>
	public bool hited;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;

	public GameObject[] Characters;
	public RawImage TurnAround;

	/// <summary>
	/// Marker tagged Look; its pose is where a dropped-off passenger appears.
	/// </summary>
	GameObject  Look;

	/// <summary>
	/// Gate for pole loosening, closed for 0.5 seconds after each pole gets a Rigidbody.
	/// </summary>
	bool wait=true;
	// Use this for initialization
	void Start () {
		Look =GameObject.FindGameObjectWithTag("Look");
		Debug.Log(Look);
		TurnAround.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {

		gethited();
	}

	void gethited()
	{
		// At speed 5 or more, the else branch re-arms hited and hides the turn-around hint.
		if(GetComponent<RCC_CarControllerV3>().speed<5)
		{
		// The && chain stops at the first wheel without contact; if any wheel is off the ground,
		// nothing changes this frame.
		if(RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR)
		   && FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR)
		   )
		{
				if(WheelHitRL.collider.gameObject.tag=="TakePassenger"
				 && WheelHitRR.collider.gameObject.tag=="TakePassenger"
				 && WheelHitFL.collider.gameObject.tag=="TakePassenger"
				 && WheelHitFR.collider.gameObject.tag=="TakePassenger" )
				{
					if(hited==true)
					{
						// The required heading is the spot parent's yaw, cast to int, minus 90.
						// Example: a spot yaw of 30 gives -60, which wraps to a heading of 300, so
						// the car yaw must be 281 to 319.
						int spotAngle=(int) WheelHitFL.collider.gameObject.transform.parent.transform.localEulerAngles.y;
						
						spotAngle-=90;
						int 	carAngle=(int) transform.localEulerAngles.y;
						
						if(spotAngle<0)
						{
							int heading=360+spotAngle;
							
							if(carAngle>(heading-20)&&carAngle<(heading+20) )
							{
								// Freezing the rigidbody holds the taxi still while the door
								// animates; Char_Walk turns it back off when the passenger
								// arrives.
								GetComponent<Rigidbody>().isKinematic=true;
								GetComponentInChildren<Animation>().Play("DoorOpen");
								
								StartCoroutine("StartCharacterWalk");
								hited=false;
								TurnAround.enabled=false;
							}else
							{
								// On the spot but misaligned: the hint shows and hited stays true,
								// so the test repeats next frame.
								TurnAround.enabled=true;
							}
						}else if(spotAngle==0)
						{
							// A heading of 0 wraps around, so the window is split: yaw above 340
							// or below 20.
							if(carAngle>340 || carAngle<20)
							{
								GetComponent<Rigidbody>().isKinematic=true;
								GetComponentInChildren<Animation>().Play("DoorOpen");
								StartCoroutine("StartCharacterWalk");
								hited =false;
								TurnAround.enabled=false;
							}else
							{
								TurnAround.enabled=true;
							}
						}else
						{
							// Example: a spot yaw of 200 gives a heading of 110, accepted for a
							// car yaw of 91 to 129.
							int heading=spotAngle;
							
							if(carAngle>(heading-20)&&carAngle<(heading+20) )
							{
								StartCoroutine("StartCharacterWalk");
								GetComponent<Rigidbody>().isKinematic=true;
								GetComponentInChildren<Animation>().Play("DoorOpen");

								hited =false;
								TurnAround.enabled=false;
							}else
							{
								TurnAround.enabled=true;
							}
						}
						
						
					}
				}else if(WheelHitRL.collider.gameObject.tag=="OutPassenger"
				         && WheelHitRR.collider.gameObject.tag=="OutPassenger"
				         && WheelHitFL.collider.gameObject.tag=="OutPassenger"
				         && WheelHitFR.collider.gameObject.tag=="OutPassenger" )
				{
					if(hited==true)
					{
						// This is the drop-off spot: the same angle test as pickup, but
						// StartCharacterWalk1 spawns a passenger instead of calling one over.
						int spotAngle=(int) WheelHitFL.collider.gameObject.transform.parent.transform.localEulerAngles.y;
						
						spotAngle-=90;
						int 	carAngle=(int) transform.localEulerAngles.y;
						
						if(spotAngle<0)
						{
							int heading=360+spotAngle;
							
							if(carAngle>(heading-20)&&carAngle<(heading+20) )
							{
								GetComponent<Rigidbody>().isKinematic=true;
								GetComponentInChildren<Animation>().Play("DoorOpen");
								
								StartCoroutine("StartCharacterWalk1");
								hited=false;
								TurnAround.enabled=false;
							}else
							{
								TurnAround.enabled=true;
							}
						}else if(spotAngle==0)
						{
							if(carAngle>340 || carAngle<20)
							{
								GetComponent<Rigidbody>().isKinematic=true;
								GetComponentInChildren<Animation>().Play("DoorOpen");
								StartCoroutine("StartCharacterWalk1");
								hited =false;
								TurnAround.enabled=false;
							}else
							{
								TurnAround.enabled=true;
							}
						}else
						{
							int heading=spotAngle;
							
							if(carAngle>(heading-20)&&carAngle<(heading+20) )
							{
								StartCoroutine("StartCharacterWalk1");
								GetComponent<Rigidbody>().isKinematic=true;
								GetComponentInChildren<Animation>().Play("DoorOpen");
								
								hited =false;
								TurnAround.enabled=false;
							}else
							{
								TurnAround.enabled=true;
							}
						}
						
						
					}
				}
			else
			{
				// Grounded on mixed or untagged surfaces: re-arm and hide the hint.
				TurnAround.enabled=false;
					hited=true;
			}
		}
		}
		else
		{
		hited=true;
			TurnAround.enabled=false;
		}
	}

	IEnumerator StartCharacterWalk()
	{
		yield return new WaitForSeconds(0.3f);
			// Finds the first object tagged Character; if none exists, the coroutine ends without
			// effect.
			GameObject passenger=GameObject.FindGameObjectWithTag("Character");
		if(passenger)
		{
			passenger.GetComponent<Char_Walk>().Come();
			StopCoroutine("StartCharacterWalk");
		}
	}


	IEnumerator StartCharacterWalk1()
	{
		yield return new WaitForSeconds(0.3f);
		// Detaching Look makes its local pose equal its world pose, so the passenger spawns on the
		// marker; it is reattached right after.
		Look.transform.parent=null;
		// The index is the one GenerateCharacters stored under CharacterNo.
		GameObject passenger =Instantiate(Characters[PlayerPrefs.GetInt("CharacterNo")],Look.transform.localPosition,Look.transform.localRotation);
		passenger.GetComponent<Char_Walk>().Go();
		Look.transform.parent=transform;
		StopCoroutine("StartCharacterWalk1");
	}

	void OnCollisionEnter(Collision other)
	{
		if(wait)
		{
			// Only poles without a Rigidbody are loosened, so each pole gets at most one.
			if(other.gameObject.tag=="CityPolls" && !other.gameObject.GetComponent<Rigidbody>())
			{
				other.gameObject.AddComponent<Rigidbody>();
				wait=false;
				StartCoroutine("Waitfor2");
			}
		}
	}

	IEnumerator Waitfor2()
	{
		yield return new WaitForSeconds(0.5f);
		wait=true;
		StopCoroutine("Waitfor2");
	}
}
