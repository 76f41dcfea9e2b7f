using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
	/// <summary>
	/// Reads the touch (mouse button 0) once a frame into the statics that every button reads. A
	/// position that did not happen this frame lies off screen, so no rect contains it.
	/// </summary>
	public abstract class _IxlaVelInput : MonoBehaviour
	{
		private static readonly Vector2 offScreen = new Vector2(-999999f, -999999f);

		public static bool IsTouchDown;
		public static Vector2 TouchDown = offScreen;
		public static Vector2 TouchPressed = offScreen;
		public static bool IsTouchUp;
		public static Vector2 TouchUp = offScreen;
		public static Vector2 MousePosition = offScreen;

		void Update()
		{
			MousePosition = Input.mousePosition;
			IsTouchDown = Input.GetMouseButtonDown(0);
			TouchDown = IsTouchDown ? MousePosition : offScreen;
			TouchPressed = Input.GetMouseButton(0) ? MousePosition : offScreen;
			IsTouchUp = Input.GetMouseButtonUp(0);
			TouchUp = IsTouchUp ? MousePosition : offScreen;
		}
	}
}
