using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	private void Update()
	{
		// Smoothed with a weight of 0.1 per frame. Unscaled time keeps the reading valid when
		// timeScale is 0.
		this.deltaTime += (Time.unscaledDeltaTime - this.deltaTime) * 0.1f;
	}

	private void OnGUI()
	{
		int width = Screen.width;
		int height = Screen.height;
		GUIStyle guistyle = new GUIStyle();
		Rect position = new Rect(0f, 0f, (float)width, (float)(height * 2 / 100));
		guistyle.alignment = TextAnchor.UpperLeft;
		guistyle.fontSize = height * 5 / 100;
		guistyle.normal.textColor = new Color(1f, 1f, 1f, 1f);
		float num = this.deltaTime * 1000f;
		// For example, 0.0167 s gives 16.7 ms and 60 fps. A zero deltaTime yields infinity rather
		// than an exception.
		float num2 = 1f / this.deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", num, num2);
		GUI.Label(position, text, guistyle);
	}

	private float deltaTime;
}
