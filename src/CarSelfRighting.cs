/*
 * Puts an overturned car back on its wheels. Once the car has been upside down and moving slower
 * than velocityThreshold for longer than waitTime, it is lifted one unit and set level.
 */
using UnityEngine;

public class CarSelfRighting : MonoBehaviour
{
	private void Update()
	{
		if (base.transform.up.y > 0f || base.GetComponent<Rigidbody>().velocity.magnitude > this.velocityThreshold)
		{
			this.lastOkTime = Time.time;
		}
		if (Time.time > this.lastOkTime + this.waitTime)
		{
			this.RightCar();
		}
	}

	private void RightCar()
	{
		base.transform.position += Vector3.up;
		// LookRotation keeps the current heading and takes world up as its up vector, which clears
		// the roll and so leaves the car level.
		base.transform.rotation = Quaternion.LookRotation(base.transform.forward);
	}

      private float lastOkTime;
      [SerializeField] private float waitTime = 3f;
      [SerializeField] private float velocityThreshold = 1f;
}
