/*
 * Shows the frame time and the frame rate in the top-left corner. It uses a running average of
 * unscaled frame time that moves 10% toward each new sample.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	private void Update()
	{
		this.deltaTime += (Time.unscaledDeltaTime - this.deltaTime) * 0.1f;
	}

	private void OnGUI()
	{
		int width = Screen.width;
		int height = Screen.height;
		GUIStyle style = new GUIStyle();
		Rect position = new Rect(0f, 0f, width, height * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = height * 5 / 100;
		style.normal.textColor = new Color(1f, 1f, 1f, 1f);
		float milliseconds = this.deltaTime * 1000f;
		// With a smoothed deltaTime of 0.0167 s, the label reads "16.7 ms (60 fps)".
		float fps = 1f / this.deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", milliseconds, fps);
		GUI.Label(position, text, style);
	}

	private float deltaTime;
}
