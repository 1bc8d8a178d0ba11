/*
 * These tests enter map 1 level 1 through Play.Level, then set physics or wheel values directly
 * and advance frames. They check the follow camera, the poles that fall when hit, the traffic
 * car's driving, braking and steering, the wheel meshes, the button scaling and the path gizmo.
 * Play.Find and Play.Taxi locate the scene objects by name or tag.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void TheCameraFollowsSwingsRoundWhenReversingAndCyclesViews()
	{
		Play.Level(1, 1);
		Transform taxi = Play.Taxi.transform;
		RMCSmoothCamera follow = Play.Find<RMCSmoothCamera>("MainCamera");
		Play.Run("frames 300");
		// After settling, the follow camera faces yaw 180 and sits one follow distance along +z
		// from the taxi.
		Assert.Equal(180, follow.transform.eulerAngles.y, 0);
		Assert.Equal(taxi.position.z + follow.distance, follow.transform.position.z, 1);
		// A +z velocity counts as reversing, so the camera swings to the opposite side, at the
		// taxi's z minus the distance.
		taxi.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
		Play.Run("frames 300");
		Assert.Equal(taxi.position.z - follow.distance, follow.transform.position.z, 1);

		Camera view = taxi.GetComponentInChildren<Camera>();
		// The taxi's own camera starts off. Clicks cycle through a follow distance of 8, then the
		// in-car view with colour correction, then back to following at 6.
		Assert.False(view.enabled);
		Play.Run("CameraClick");
		Assert.Equal(8, follow.distance);
		Play.Run("CameraClick");
		Assert.True(view.enabled);
		Assert.True(view.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled);
		Play.Run("CameraClick");
		Assert.False(view.enabled);
		Assert.Equal(6, follow.distance);
	}

	[Fact]
	public void APoleHitByTheTaxiFallsOncePerHalfSecond()
	{
		Play.Level(1, 1);
		GameObject pole = GameObject.Find("CityPolls");
		GameObject other = Object.Instantiate(pole, new Vector3(100, -23.1f, 150), Quaternion.identity);
		Play.Run("drive CityPolls");
		Assert.NotNull(pole.GetComponent<Rigidbody>());
		// The copy is hit within half a second of the first pole, so it gets no rigidbody.
		Play.Run("drive CityPolls(Clone)");
		Assert.Null(other.GetComponent<Rigidbody>());
		// Touching the ground and waiting 30 frames lets the next pole hit make the copy fall.
		Play.Run("drive Ground", "frames 30", "drive CityPolls(Clone)");
		Assert.NotNull(other.GetComponent<Rigidbody>());
	}

	[Fact]
	public void TrafficDrivesItsPathStopsWhileACarIsInFrontAndGoesAgain()
	{
		Play.Level(1, 1);
		AI_Car car = Play.Find<AI_Car>("TrafficCar");
		WheelCollider wheel = car.WheelColliders[2];
		Assert.Equal(200, wheel.motorTorque);
		// A car ahead on the traffic sensor cuts the motor torque to 0 and sets the brake torque
		// to 90000.
		Play.Run("drive TrafficSensor", "frames 10");
		Assert.False(car.IsRunnable);
		Assert.Equal(0, wheel.motorTorque);
		Assert.Equal(90000, wheel.brakeTorque);
		// Clearing the sensor releases the brake at once, and the 200 motor torque returns on the
		// next frame.
		Play.Run("drive Ground");
		Assert.True(car.IsRunnable);
		Assert.Equal(0, wheel.brakeTorque);
		Play.Run("frames 1");
		Assert.Equal(200, wheel.motorTorque);
	}

	[Fact]
	public void TrafficSteersTowardTheNextPointAndLoopsRoundItsPath()
	{
		Play.Level(1, 1);
		AI_Car car = Play.Find<AI_Car>("TrafficCar");
		Assert.Equal(0, car.WheelColliders[0].steerAngle, 3);
		// The car is placed at four points around its path, and after one frame each, wheel 1's
		// steering angle is checked to whole degrees.
		float[] x = { 150, 120, 120, 148 }, z = { 128, 130, 100, 100 }, steer = { -30, 0, 30, 2 };
		for (int i = 0; i < 4; i++)
		{
			car.transform.position = new Vector3(x[i], Scenes.RoadY, z[i]);
			Play.Run("frames 1");
			Assert.Equal(steer[i], car.WheelColliders[1].steerAngle, 0);
		}
	}

	[Fact]
	public void WheelMeshesTurnWithTheirColliders()
	{
		Play.Level(1, 1);
		WheelCollider wheel = Play.Find<WheelCollider>("WheelFL");
		WheelAlignment mesh = Play.Find<WheelAlignment>("WheelMeshFL");
		wheel.steerAngle = 25;
		wheel.rpm = 100;
		Play.Run("frames 6");
		// 100 rpm is 600 degrees a second, so 60 degrees of rotation matches 0.1 s of frames, and
		// the mesh yaw copies the collider's 25 steer.
		Assert.Equal(60, mesh.rotationValue, 3);
		Assert.Equal(25, mesh.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void ButtonsScaleToTheScreen()
	{
		Play.Level(1, 1);
		// Buttons are resized to the screen, which gives the pause button 150 by 120.
		Assert.Equal(new Vector2(150, 120), Play.Find<RectTransform>("PauseButton").sizeDelta);
	}

	[Fact]
	public void ThePathGizmoJoinsThePointsInOrder()
	{
		Play.Level(1, 1);
		string drawn = Play.Run("gizmos");
		// Each path point is joined by a line to the next one, and a sphere of radius 0.3 marks
		// every point after the first.
		Assert.Contains("gizmo line (150, -25.21, 130) to (120, -25.21, 130)\n  > gizmo sphere (120, -25.21, 130) r 0.3\n"
			+ "  > gizmo line (120, -25.21, 130) to (120, -25.21, 100)\n  > gizmo sphere (120, -25.21, 100) r 0.3\n"
			+ "  > gizmo line (120, -25.21, 100) to (150, -25.21, 100)\n  > gizmo sphere (150, -25.21, 100) r 0.3\n", drawn);
		Assert.DoesNotContain("sphere (150, -25.21, 130)", drawn);
	}
}
