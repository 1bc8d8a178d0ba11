/*
 * Turns a wheel mesh each frame to match its collider's rotation, steering and spin.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour {
	public WheelCollider correspondingCollider;
	RaycastHit  hit;
	public float rotationValue=0f;
	public float tresHold=0.55f;
	
	Vector3 wheelPos;

	void Update () {
		transform.rotation = correspondingCollider.transform.rotation * Quaternion.Euler(rotationValue, correspondingCollider.steerAngle, 0); 
		// rpm times 6 gives degrees per second, since 360/60 = 6.
		rotationValue +=  correspondingCollider.rpm * 6 * Time.deltaTime;
	}
}
