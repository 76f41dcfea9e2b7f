/*
 * Keeps a mudguard at a fixed offset from its wheel's model and turns it about its local Y axis by
 * the car's current steering angle.
 */
using UnityEngine;

public class Mudguard : MonoBehaviour
{
	private void Start()
	{
		this.originalRotation = base.transform.localRotation;
		// The offset is a world-space vector, measured once here and reused unchanged.
		this.offset = base.transform.position - this.wheel.wheelModel.transform.position;
	}

	private void Update()
	{
		base.transform.localRotation = this.originalRotation * Quaternion.Euler(0f, this.wheel.car.CurrentSteerAngle, 0f);
		base.transform.position = this.wheel.wheelModel.transform.position + this.offset;
	}

	public Wheel wheel;
	private Quaternion originalRotation;
	private Vector3 offset;
}
