using UnityEngine;
using System;

namespace IxlaVel.Gaming.Engine
{
	/// <summary>
	/// Buffer margins on each side of a control.
	/// </summary>
	[Serializable]
	public class Buffer
	{
		/// <summary>
		/// The left margin.
		/// </summary>
		public float Left;
		/// <summary>
		/// The right margin.
		/// </summary>
		public float Right;
		/// <summary>
		/// The top margin.
		/// </summary>
		public float Top;
		/// <summary>
		/// The bottom margin.
		/// </summary>
		public float Bottom;
		
		/// <summary>
		/// Initializes a new instance with all margins set to zero.
		/// </summary>
		public Buffer()
		{
			this.Left = 0;
			this.Right = 0;
			this.Top = 0;
			this.Bottom = 0;
		}
		
		/// <summary>
		/// Initializes a new instance with the given margins.
		/// </summary>
		public Buffer(float left, float top, float right, float bottom)
		{
			// Parameters are in left, top, right, bottom order, which differs from the field
			// order.
			this.Left = left;
			this.Right = right;
			this.Top = top;
			this.Bottom = bottom;
		}
		
		/// <summary>
		/// Gets a buffer with all margins set to zero.
		/// </summary>
		public static Buffer Zero
		{
			// Returns a new instance on each call, so changing it affects no other caller.
			get { return new Buffer(0, 0, 0, 0); }
		}
	}
	
	/// <summary>
	/// Minimum and maximum limits of an area.
	/// </summary>
	[Serializable]
	public class Boundary
	{
		/// <summary>
		/// The minimum point.
		/// </summary>
		public Vector2 Min = Vector2.zero;
		/// <summary>
		/// The maximum point.
		/// </summary>
		public Vector2 Max = Vector2.zero;
	}
}

namespace IxlaVel.Gaming.Engine
{
	public abstract class _Joystick : MonoBehaviour
	{
	}
}
