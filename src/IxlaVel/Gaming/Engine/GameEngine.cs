using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
	public static class GameEngine
	{
		/// <summary>
		/// The object's rectangle on screen: its extent by scale, through the camera, grown by the
		/// buffer (x on the left, y at the bottom, width on the right, height at the top).
		/// </summary>
		public static Rect GetBoundingRect(Transform transform, Camera camera, Rect buffer)
		{
			Vector3 halfRight = transform.right * (transform.localScale.x * 0.5f);
			Vector3 halfUp = transform.up * (transform.localScale.y * 0.5f);
			float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
			foreach (Vector3 corner in new Vector3[] { -halfRight - halfUp, -halfRight + halfUp, halfRight - halfUp, halfRight + halfUp })
			{
				Vector3 point = camera.WorldToScreenPoint(transform.position + corner);
				xMin = Mathf.Min(xMin, point.x);
				yMin = Mathf.Min(yMin, point.y);
				xMax = Mathf.Max(xMax, point.x);
				yMax = Mathf.Max(yMax, point.y);
			}
			return new Rect(xMin - buffer.x, yMin - buffer.y, xMax - xMin + buffer.x + buffer.width, yMax - yMin + buffer.y + buffer.height);
		}

		/// <summary>
		/// True when value lies between min and max, both included.
		/// </summary>
		public static bool Between(float value, float min, float max)
		{
			return value >= min && value <= max;
		}
	}

	/// <summary>
	/// The engine's log, onto Unity's Debug.
	/// </summary>
	public static class MyDebug
	{
		public static void Log(object message)
		{
			Debug.Log(message);
		}

		public static void LogError(object message)
		{
			Debug.LogError(message);
		}
	}
}
