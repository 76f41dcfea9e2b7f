/*
 * Drives a CarController every physics step once PlayerCalculations.IsReadyGo is true. A human car
 * steers by tilting the device and always accelerates, unless the primary mouse button or touch is
 * held, which reverses it; it also blends rider animations to match the steering. A car whose tag
 * contains "ai" drives straight, going forward or reversing while IsBrake is set. When the race
 * finishes, each car running this code becomes AI, with its torque and speed capped.
 */
using System;
using UnityEngine;

public class CarUserControl : MonoBehaviour
{
	private void Start()
	{
		// The car needs a direct child named Player. If there is none, Find returns null and this
		// line throws.
		this.Player = base.transform.Find("Player").gameObject;
		if (base.gameObject.tag.ToLower().Contains("ai"))
		{
			this.IsAI = true;
		}
		this.car = base.GetComponent<CarController>();
	}

	private void FixedUpdate()
	{
		if (PlayerCalculations.IsReadyGo)
		{
			// The tag is checked again every step, so a car whose tag gains "ai" at runtime
			// switches to AI. Nothing here ever switches it back.
			if (base.gameObject.tag.ToLower().Contains("ai"))
			{
				this.IsAI = true;
			}
			if (!this.IsAI)
			{
				this.v = 0f;
				this.v = 1f;
				float tilt = 0f;
				// The sign of the tilt flips with the landscape side so that the same physical
				// tilt steers the same way. In any other orientation the tilt stays 0.
				if (Screen.orientation == ScreenOrientation.LandscapeRight)
				{
					tilt = -Input.acceleration.x;
				}
				else
				{
					if (Screen.orientation == ScreenOrientation.LandscapeLeft)
					{
						tilt = Input.acceleration.x;
					}
				}
				// Dead zone: a tilt of 0.08 becomes 0, while 0.12 passes through unchanged.
				if (tilt > -0.1f && tilt < 0.1f)
				{
					tilt = 0f;
				}
				this.h = tilt;
				if (Input.GetMouseButton(0))
				{
					this.v = -1f;
				}
				this.car.Move(this.h, this.v);
				// Because of the dead zone, any h that is not 0 is at least 0.1 in size. So the
				// Still animation plays only while the tilt is inside the dead zone.
				if (this.h > 0.05f)
				{
					this.Player.GetComponent<Animation>().CrossFade(this.animations.right.name, 0.5f);
				}
				else
				{
					if (this.h < -0.05f)
					{
						this.Player.GetComponent<Animation>().CrossFade(this.animations.left.name, 0.5f);
					}
					else
					{
						this.Player.GetComponent<Animation>().CrossFade(this.animations.Still.name, 0.5f);
					}
				}
			}
			else
			{
				this.v = 1f;
				if (!this.IsBrake)
				{
					this.car.Move(0f, this.v);
				}
				else
				{
					this.car.Move(0f, -1f);
				}
			}
			// Runs on every step after the finish. It needs a RacerCalculations component on the
			// same object.
			if (PlayerCalculations.IsRaceFinished)
			{
				this.IsAI = true;
				this.v = 1f;
				this.car.SetMaxTorque(35f);
				this.car.SetMaxSpeed(40f);
				base.gameObject.GetComponent<RacerCalculations>().IsAI = true;
			}
		}
	}

	private CarController car;
	private bool IsAI;
	private Rect rectBrake;
	private Rect rectAccel;
	private Rect rectLeftSteerArrow;
	private Rect rectRightSteerArrow;
	private GameObject Player;
	public Animations animations;
	private GameObject LeftArrow;
	private GameObject RightArrow;
	private GameObject LeftAccel;
	private GameObject RightAccel;
	private GameObject LeftBrake;
	private GameObject RightBrake;
	private float h;
	private float v;
	public bool IsBrake;
	private Vector2 postch;
	private Vector2 postchBegan;
	private Vector2 postchEnded;
	private Vector2 invalidTouch = new Vector2(-999999f, 999999f);
}
