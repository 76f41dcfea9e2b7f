/*
 * Animates this object's renderer material by scrolling its main texture offset. In Regular mode
 * the offset moves smoothly each frame by WindSpeed and FallSpeed. In Fixed mode it moves in steps
 * taken from per-axis lists at a set rate. Start sets the starting offset and the reset values,
 * then Update changes vOffset and writes it to the material every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class _Fountain : MonoBehaviour
{
	public AnimationType AnimationType = AnimationType.Regular;
	public float FixedAnimationRepeatPerSecond = 5;
	public List<float> FallSpeedArray = new List<float>();
	public List<float> WindSpeedArray = new List<float>();

	public bool IsStartFromBottam;
	public float FallSpeed;
	public float WindSpeed;

	private Material mat;
	private Vector3 vOffset;
	private float xVal;
	private float yVal;

	private int nextFallFixedPoint;
	private int nextWindFixedPoint;
	private float animationFlicker;

	private void Start()
	{
		// Renderer.material returns this renderer's own material instance, so scrolling it leaves
		// other objects sharing the material unchanged.
		mat = gameObject.GetComponent<Renderer>().material;
		vOffset = Vector3.zero;

		// Starting from the bottom sets an axis to -1 for a positive speed and +1 for a negative
		// one, so the scroll crosses the full range. A zero speed leaves that axis at 0. xVal and
		// yVal keep these starting values for resets.
		if (IsStartFromBottam)
		{

			if (FallSpeed == Mathf.Abs(FallSpeed) && FallSpeed != 0)
			{
				vOffset.y = -1;
				yVal = -1;
			}
			else if (FallSpeed != Mathf.Abs(FallSpeed) && FallSpeed != 0)
			{
				vOffset.y = 1;
				yVal = 1;
			}

			if (WindSpeed == Mathf.Abs(WindSpeed) && WindSpeed != 0)
			{
				vOffset.x = -1;
				xVal = -1;
			}
			else if (WindSpeed != Mathf.Abs(WindSpeed) && WindSpeed != 0)
			{
				vOffset.x = 1;
				xVal = 1;
			}
		}
		else
		{
			xVal = 0;
			yVal = 0;
		}

		mat.SetTextureOffset("_MainTex", vOffset);
	}

	private void Update()
	{
		switch (AnimationType)
		{
			case AnimationType.Regular:
				{
					// While an axis stays within [-1, 1] it moves by speed times frame time; once
					// past, it jumps back to its reset value. A speed of 0.5 starting at -1 takes
					// about 4 seconds to pass 1.
					vOffset.x = Between(vOffset.x, -1, 1) ? vOffset.x + (WindSpeed * Time.deltaTime) : xVal;
					vOffset.y = Between(vOffset.y, -1, 1) ? vOffset.y + (FallSpeed * Time.deltaTime) : yVal;
				}
				break;
			case AnimationType.Fixed:
				{
					animationFlicker += Time.smoothDeltaTime;
					// Steps fire once every 1/FixedAnimationRepeatPerSecond seconds, so a rate of
					// 5 gives one step every 0.2 s.
					if (1 / FixedAnimationRepeatPerSecond <= animationFlicker)
					{
						if (FallSpeedArray.Count > 0)
						{
							// Each step adds the next list entry and wraps the index at the end of
							// the list; an offset already at or above 1 resets to 0 instead of
							// growing.
							vOffset.y = vOffset.y < 1 ? vOffset.y + FallSpeedArray[nextFallFixedPoint] : 0;
							nextFallFixedPoint++;
							if (nextFallFixedPoint >= FallSpeedArray.Count)
							{
								nextFallFixedPoint = 0;
							}
						}

						if (WindSpeedArray.Count > 0)
						{
							vOffset.x = vOffset.x < 1 ? vOffset.x + WindSpeedArray[nextWindFixedPoint] : 0;
							nextWindFixedPoint++;
							if (nextWindFixedPoint >= WindSpeedArray.Count)
							{
								nextWindFixedPoint = 0;
							}
						}

						animationFlicker = 0;
					}
				}
				break;
		}

		mat.SetTextureOffset("_MainTex", vOffset);
	}

	/// <summary>
	/// True when fact lies within the range, both ends included.
	/// </summary>
	public bool Between(float fact, float minVlaue, float maxValue)
	{
		if (fact >= minVlaue && fact <= maxValue)
		{
			return true;
		}

		return false;
	}
}
