using UnityEngine;

/// <summary>
/// One of the kart's wheels. Each frame it takes the spring travel from the WheelCollider on its
/// object: 0 on the ground, minus the suspension distance while the wheel hangs in the air.
/// </summary>
public class Wheel : MonoBehaviour
{
	public CarController car;
	public GameObject wheelModel;
	public float suspensionSpringPos;

	private void Update()
	{
		WheelCollider wheelCollider = base.GetComponent<WheelCollider>();
		this.suspensionSpringPos = wheelCollider.isGrounded ? 0f : -wheelCollider.suspensionDistance;
	}
}
