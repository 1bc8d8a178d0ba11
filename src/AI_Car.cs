using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Traffic car. While IsRunnable it drives its wheels and steers toward the next point of its path,
/// the children of Path in sibling order, looping. Acci_Check clears IsRunnable to stop it.
/// </summary>
public class AI_Car : MonoBehaviour {

	public bool IsRunnable=true;
	// The first two wheels are the front ones, which steer.
	public WheelCollider[] WheelColliders;
	public Transform Path;
	public float MotorTorque=200f;
	public float MaxSteer=30f;
	public float NextPointDistance=4f;

	private List<Transform> points;
	private int current;

	void Start () {
		// As in Resetpoints, the path object itself is skipped.
		points = new List<Transform>();
		foreach (Transform point in Path.GetComponentsInChildren<Transform>())
		{
			if (point != Path)
			{
				points.Add(point);
			}
		}
	}

	void FixedUpdate () {
		if(!IsRunnable)
			return;

		Vector3 toPoint = points[current].position - transform.position;
		if(toPoint.magnitude < NextPointDistance)
		{
			current = (current+1) % points.Count;
			toPoint = points[current].position - transform.position;
		}

		Vector3 local = transform.InverseTransformDirection(toPoint);
		WheelColliders[0].steerAngle = MaxSteer*local.x/local.magnitude;
		WheelColliders[1].steerAngle = MaxSteer*local.x/local.magnitude;
		foreach (WheelCollider wheel in WheelColliders){
			wheel.motorTorque = MotorTorque;
		}
	}
}
