using UnityEngine;

/// <summary>
/// Drives the kart it sits on. There are no wheel physics to push it, so Move moves the Rigidbody
/// itself: the body turns with the steer in proportion to its speed, and its velocity follows its
/// heading.
/// </summary>
public class CarController : MonoBehaviour
{
	/// <summary>
	/// Metres per second of speed gained each second per unit of torque.
	/// </summary>
	private const float AccelerationPerTorque = 0.1f;
	private const float MetresPerSecondToMph = 2.23693629f;

	[SerializeField] private float maxTorque = 50f;
	/// <summary>
	/// In miles per hour, like CurrentSpeed.
	/// </summary>
	[SerializeField] private float maxSpeed = 50f;
	[SerializeField] private float maxSteerAngle = 25f;
	[SerializeField] private float wheelBase = 1.5f;

	/// <summary>
	/// Miles per hour.
	/// </summary>
	public float CurrentSpeed
	{
		get { return base.GetComponent<Rigidbody>().velocity.magnitude * MetresPerSecondToMph; }
	}

	/// <summary>
	/// Degrees; positive turns right.
	/// </summary>
	public float CurrentSteerAngle { get; private set; }

	public float GetMaxTorque()
	{
		return this.maxTorque;
	}

	public void SetMaxTorque(float torque)
	{
		this.maxTorque = torque;
	}

	public float GetMaxSpeed()
	{
		return this.maxSpeed;
	}

	public void SetMaxSpeed(float speed)
	{
		this.maxSpeed = speed;
	}

	/// <summary>
	/// Both inputs run from -1 to 1. Steer turns the wheels by up to maxSteerAngle; accel speeds the
	/// kart up by accel times the max torque, and a negative accel brakes it, then reverses, always
	/// within the max speed.
	/// </summary>
	public void Move(float steer, float accel)
	{
		Rigidbody body = base.GetComponent<Rigidbody>();
		this.CurrentSteerAngle = Mathf.Clamp(steer, -1f, 1f) * this.maxSteerAngle;
		float speed = Vector3.Dot(body.velocity, base.transform.forward);
		speed += Mathf.Clamp(accel, -1f, 1f) * this.maxTorque * AccelerationPerTorque * Time.deltaTime;
		float limit = this.maxSpeed / MetresPerSecondToMph;
		speed = Mathf.Clamp(speed, -limit, limit);
		// A kart turns about its rear axle: the yaw rate grows with the speed and the steer angle.
		base.transform.Rotate(Vector3.up, this.CurrentSteerAngle * speed / this.wheelBase * Time.deltaTime);
		body.velocity = base.transform.forward * speed;
	}
}
