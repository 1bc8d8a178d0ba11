using UnityEngine;

/// <summary>
/// Trigger on a child of an AI car. It stops the parent car while a player or AI car is inside and
/// lets it go again once the last one has left.
/// </summary>
public class Acci_Check : MonoBehaviour {
	private AI_Car PC;
	private int CarsInside;
	// Use this for initialization
	void Start ()
	{
		// Needs an AI_Car on the direct parent; Start fails otherwise.
		PC=transform.parent.gameObject.GetComponent<AI_Car>();
	}

	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag=="PlayerCar")
		{
			CarsInside++;

			if(PC.gameObject.activeSelf)
			{
				PC.GetComponent<Rigidbody>().velocity=Vector3.zero;
				PC.IsRunnable=false;
				foreach (WheelCollider wheel in PC.WheelColliders){
					wheel.motorTorque = 0;
				}

				foreach (WheelCollider wheel in PC.WheelColliders){
					// A very large brake torque holds the car still on top of the zeroed velocity
					// and motor.
					wheel.brakeTorque = 90000;
				}
			}

		}else if(other.gameObject.tag=="AI_Car"){
			CarsInside++;

			if(PC.gameObject.activeSelf)
			{
				PC.GetComponent<Rigidbody>().velocity=Vector3.zero;
				PC.IsRunnable=false;
				foreach (WheelCollider wheel in PC.WheelColliders){
					wheel.motorTorque = 0;
				}

				foreach (WheelCollider wheel in PC.WheelColliders){
					wheel.brakeTorque = 90000;
				}
			}
		}



	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag=="AI_Car" || other.gameObject.tag=="PlayerCar")
		{
			if(--CarsInside == 0 && PC.gameObject.activeSelf)
			{
				PC.GetComponent<Rigidbody>().velocity=Vector3.zero;
				// Only brakes are released here; motor torque is left for AI_Car to set again once
				// IsRunnable is true.
				PC.IsRunnable=true;
				foreach (WheelCollider wheel in PC.WheelColliders){
					wheel.brakeTorque = 0;
				}

			}
		}
	}
}
