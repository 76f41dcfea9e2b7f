/*
 * These tests run whole races and single karts through the host's frame loop. They check AI
 * steering, path switching, braking and catch-up speed; tilt steering by screen orientation; touch
 * braking and reversing; the wrong-way and stuck reset; self-righting; driving limits with
 * wheel-following parts; and skid trail fading. The race tests start from StartRace and move karts
 * with Visit and Place. Step, RunGame and Host.Run then advance time so the game code reacts.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DrivingTests : HostTest
	{
		private static bool Leans(GameObject kart, string clip)
		{
			// The lean is read from the Animation on the kart's Player child, by clip name.
			return kart.transform.Find("Player").GetComponent<Animation>().IsPlaying(clip);
		}

		private static void Place(GameObject kart, Vector3 position, Quaternion rotation)
		{
			kart.transform.position = position;
			kart.transform.rotation = rotation;
			// Velocity is cleared so a kart placed somewhere new does not carry speed into the
			// next frame.
			kart.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		[Fact]
		public void AiSteersForTheWaypointTwoAheadAndLeansByItsTag()
		{
			StartRace(RaceType.LapRace);
			GameObject ai = GameObject.FindWithTag("AI3");
			RacerCalculations racer = ai.GetComponent<RacerCalculations>();
			Visit(ai, PlayerCalculations.waypoints[5]);
			// Visiting waypoint 5 sets the target two ahead, to 7.
			Assert.Equal(7, racer.currentWaypoint);
			PlayerCalculations.waypoints[7].tag = "Left";
			Vector3 target = PlayerCalculations.waypoints[7].position - ai.transform.position;
			// The angle is taken on the horizontal plane, with y zeroed, so the waypoint's height
			// does not count.
			float before = Vector3.Angle(ai.transform.forward, new Vector3(target.x, 0f, target.z));
			Step(20);
			target = PlayerCalculations.waypoints[7].position - ai.transform.position;
			Assert.True(Vector3.Angle(ai.transform.forward, new Vector3(target.x, 0f, target.z)) < before);
			Assert.True(Leans(ai, "LeanLeft"));
		}

		[Fact]
		public void AiSwitchesPathsBrakesForRivalsAndSpeedsUpWhenBehind()
		{
			GameObject player = StartRace(RaceType.LapRace);
			GameObject ai = GameObject.FindWithTag("AI4");
			GameObject rival = GameObject.FindWithTag("AI5");
			RacerCalculations racer = ai.GetComponent<RacerCalculations>();
			Quaternion north = Quaternion.identity;
			// Both karts face +z, high above the track, so only each other's position matters.
			Vector3 clear = new Vector3(0f, 200f, 0f);

			Place(ai, clear, north);
			// A rival 2.5 ahead moves the AI onto the alternate path without braking. At 1.5 ahead
			// it brakes.
			Place(rival, clear + new Vector3(0f, 0f, 2.5f), north);
			Step();
			Assert.True(racer.IsAlternatePath);
			Assert.False(ai.GetComponent<CarUserControl>().IsBrake);
			Place(rival, clear + new Vector3(0f, 0f, 1.5f), north);
			Step();
			Assert.True(ai.GetComponent<CarUserControl>().IsBrake);
			// A rival 1.5 to the right sends the AI back to the main path, and one 1.5 to the left
			// sends it to the alternate path.
			Place(rival, clear + new Vector3(1.5f, 0f, 0f), north);
			Step();
			Assert.False(racer.IsAlternatePath);
			Place(rival, clear + new Vector3(-1.5f, 0f, 0f), north);
			Step();
			Assert.True(racer.IsAlternatePath);

			Visit(ai, PlayerCalculations.waypoints[2]);
			Visit(player, PlayerCalculations.waypoints[20]);
			// The AI is left far behind the player at waypoint 20. After 4 s its maximum speed is
			// its original 37.5 plus AIPickUp.
			RunGame(4f);
			Assert.Equal(racer.OriginalSpeed + racer.AIPickUp, ai.GetComponent<CarController>().GetMaxSpeed());
			Assert.Equal(37.5f, racer.OriginalSpeed);
		}

		[Fact]
		public void TiltingRightSteersAndLeansThePlayerRight()
		{
			GameObject player = StartRace(RaceType.Trial);
			float heading = player.transform.eulerAngles.y;
			Host.Acceleration = new Vector3(0.5f, 0f, 0f);
			// An x acceleration of 0.5 is a tilt to the right. Within ten steps it gives a
			// positive steer angle, a larger heading and the right lean.
			Step(10);
			Assert.True(player.GetComponent<CarController>().CurrentSteerAngle > 0f);
			Assert.True(player.transform.eulerAngles.y > heading);
			Assert.True(Leans(player, "LeanRight"));
		}

		/// <summary>
		/// LandscapeRight reverses the sign that LandscapeLeft gives for the same tilt. A tilt of
		/// 0.08 falls inside the dead zone, and Portrait does not steer at all. Both of those leave
		/// the angle at 0 and play "Still".
		/// </summary>
		[Theory]
		[InlineData(ScreenOrientation.LandscapeLeft, 0.5f, 1, "LeanRight")]
		[InlineData(ScreenOrientation.LandscapeRight, 0.5f, -1, "LeanLeft")]
		[InlineData(ScreenOrientation.LandscapeLeft, 0.08f, 0, "Still")]
		[InlineData(ScreenOrientation.Portrait, 0.5f, 0, "Still")]
		public void TiltSteersByOrientationWithADeadZone(ScreenOrientation orientation, float tilt, int sign, string lean)
		{
			GameObject player = StartRace(RaceType.Trial);
			Host.Orientation = orientation;
			Host.Acceleration = new Vector3(tilt, 0f, 0f);
			Step();
			Assert.Equal(sign, System.Math.Sign(player.GetComponent<CarController>().CurrentSteerAngle));
			Assert.True(Leans(player, lean));
		}

		[Fact]
		public void AHeldTouchBrakesThenReverses()
		{
			GameObject player = StartRace(RaceType.Trial);
			RunGame(2f);
			CarController car = player.GetComponent<CarController>();
			float speed = car.CurrentSpeed;
			Host.MouseButtons[0] = true;
			Step(5);
			// A held touch first brakes, and after 10 s more the kart moves backwards along its
			// facing.
			Assert.True(car.CurrentSpeed < speed);
			RunGame(10f);
			Assert.True(Vector3.Dot(player.GetComponent<Rigidbody>().velocity, player.transform.forward) < 0f);
		}

		[Fact]
		public void WrongWayOrAStopForThreeSecondsResetsTheKart()
		{
			GameObject player = StartRace(RaceType.MultiPlayer, Track.MP1);
			GameObject body = player.transform.Find("Collider").gameObject;
			// The AI is held stopped, as against a wall, while the player drives the wrong way.
			GameObject ai = GameObject.FindWithTag("AI1");
			Visit(player, PlayerCalculations.waypoints[10]);
			// Visiting 10 and then 8 registers driving the wrong way.
			Visit(player, PlayerCalculations.waypoints[8]);
			for (int i = 0; i < 145; i++)
			{
				player.transform.position = PlayerCalculations.waypoints[8].position;
				ai.GetComponent<Rigidbody>().velocity = Vector3.zero;
				Step();
			}
			// 145 held steps leave the kart short of the reset, and ten more cross it. During the
			// reset both karts' colliders are on layer 25 and the player's renderer is hidden.
			// After 2.1 s more the player is back on layer 8 and visible.
			Assert.NotEqual(25, body.layer);
			Step(10);
			Assert.Equal(25, body.layer);
			Assert.Equal(25, ai.transform.Find("Collider").gameObject.layer);
			Assert.False(player.GetComponent<Renderer>().enabled);
			RunGame(2.1f);
			Assert.Equal(8, body.layer);
			Assert.True(player.GetComponent<Renderer>().enabled);
		}

		[Fact]
		public void AStuckUpsideDownCarIsPutBackOnItsWheels()
		{
			GameObject car = Object("Car", typeof(Rigidbody), typeof(CarSelfRighting));
			// Yaw 90 with roll 180 is upside down and facing +x. After 2.5 s it is still upside
			// down. By 3.5 s it is upright at height 1 and keeps its yaw, so forward is
			// Vector3.right.
			car.transform.rotation = Quaternion.Euler(0f, 90f, 180f);
			Host.Run(2.5f, 0.1f);
			Assert.True(car.transform.up.y < 0f);
			Host.Run(1f, 0.1f);
			Assert.True(car.transform.up.y > 0.99f);
			Assert.Equal(1f, car.transform.position.y, 3);
			Assert.Equal(0f, Vector3.Angle(car.transform.forward, Vector3.right), 1);
		}

		/// <summary>
		/// Driver feeds fixed steer and throttle values to Move on every fixed step, so a test
		/// controls the kart only through these two fields.
		/// </summary>
		private class Driver : MonoBehaviour
		{
			public float steer;
			public float accel;

			private void FixedUpdate()
			{
				this.GetComponent<CarController>().Move(this.steer, this.accel);
			}
		}

		[Fact]
		public void TheKartDrivesWithinItsLimitsAndItsPartsFollowTheWheels()
		{
			GameObject kart = Object("Kart", typeof(Rigidbody), typeof(CarController), typeof(Driver));
			CarController car = kart.GetComponent<CarController>();
			Driver driver = kart.GetComponent<Driver>();
			driver.accel = 1f;
			Host.Run(2f, 0.05f);
			// Full throttle for 2 s in 0.05 s frames reaches 21 to 23.5. Another 20 s reaches the
			// maximum speed.
			Assert.InRange(car.CurrentSpeed, 21f, 23.5f);
			Host.Run(20f, 0.05f);
			Assert.Equal(car.GetMaxSpeed(), car.CurrentSpeed, 2);
			car.SetMaxSpeed(35f);
			driver.steer = 0.5f;
			Host.Run(0.1f, 0.05f);
			Assert.Equal(35f, car.CurrentSpeed, 2);
			// The new maximum of 35 holds within 0.1 s. Half steer gives a 12.5 degree steer
			// angle, and the velocity stays along the kart's facing.
			Assert.Equal(12.5f, car.CurrentSteerAngle);
			Assert.True(kart.transform.eulerAngles.y > 10f);
			Assert.Equal(0f, Vector3.Angle(kart.GetComponent<Rigidbody>().velocity, kart.transform.forward), 1);

			GameObject wheel = Object("Wheel", typeof(WheelCollider), typeof(Wheel));
			wheel.transform.parent = kart.transform;
			wheel.GetComponent<Wheel>().car = car;
			wheel.GetComponent<Wheel>().wheelModel = wheel;
			GameObject spring = Object("Spring", typeof(Suspension));
			spring.GetComponent<Suspension>().wheel = wheel.GetComponent<Wheel>();
			GameObject guard = Object("Mudguard", typeof(Mudguard));
			guard.transform.position = wheel.transform.position + new Vector3(0f, 0.5f, 0f);
			guard.GetComponent<Mudguard>().wheel = wheel.GetComponent<Wheel>();
			Host.Frame(0.05f);
			// With the wheel off the ground the spring drops to -0.3 local y. The mudguard follows
			// the 12.5 degree steer and stays 0.5 above the wheel.
			Host.SetGrounded(wheel.GetComponent<WheelCollider>(), false);
			Host.Run(0.1f, 0.05f);
			Assert.Equal(-0.3f, spring.transform.localPosition.y, 3);
			Assert.Equal(12.5f, guard.transform.eulerAngles.y, 1);
			Assert.Equal(0.5f, guard.transform.position.y - wheel.transform.position.y, 3);
			Assert.True(Vector3.Distance(guard.transform.position, wheel.transform.position) < 0.51f);

			driver.steer = 0f;
			driver.accel = -1f;
			// Full reverse throttle slows the kart below 35, and within 10 s more it is moving
			// backwards.
			Host.Run(1f, 0.05f);
			Assert.True(car.CurrentSpeed < 35f);
			Host.Run(10f, 0.05f);
			Assert.True(Vector3.Dot(kart.GetComponent<Rigidbody>().velocity, kart.transform.forward) < 0f);
		}

		[Fact]
		public void ADetachedSkidTrailStaysThenFadesOutAndGoes()
		{
			GameObject kart = new GameObject("Kart");
			GameObject trail = Object("Trail", typeof(MeshRenderer), typeof(SkidTrail));
			trail.transform.parent = kart.transform;
			SkidTrail skid = trail.GetComponent<SkidTrail>();
			Set(skid, "persistTime", 1f);
			Set(skid, "fadeDuration", 2f);
			// While the trail stays parented, 3 s pass with no fade.
			Host.Run(3f, 0.1f);
			trail.transform.parent = null;
			Host.Run(0.6f, 0.1f);
			// Detached for 0.6 s, which is inside the 1 s persistTime, alpha is still 1. At 2.1 s
			// it is 1.1 s into a 2 s fade, so alpha is near 0.45. At 3.7 s, past 1 + 2 = 3 s, the
			// trail is destroyed, and a destroyed Unity object tests false.
			Assert.Equal(1f, trail.GetComponent<Renderer>().material.color.a);
			Host.Run(1.5f, 0.1f);
			Assert.InRange(trail.GetComponent<Renderer>().material.color.a, 0.3f, 0.7f);
			Host.Run(1.6f, 0.1f);
			Assert.False(trail);
		}
	}
}
