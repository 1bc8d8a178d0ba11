// Replacement for the vehicle physics plug-in's car controller and mobile buttons: the members the
// scripts use. The controller drives nothing; its speed (km/h) follows the Rigidbody's velocity.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
	public float engineTorque = 2000;
	public float maxspeed = 220;
	public float brakeTorque = 2000;
	public bool highBeamHeadLightsOn;

	void Update()
	{
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	}
}

public class RCC_MobileButtons : MonoBehaviour
{
	public Behaviour steeringWheel;
}
