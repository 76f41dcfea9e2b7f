/*
 * On Start, asks the engine for 60 frames per second.
 */
using UnityEngine;

public class TargetFps : MonoBehaviour
{
	private void Start()
	{
		Application.targetFrameRate = 60;
	}
}
