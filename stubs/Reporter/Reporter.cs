// A small replacement for the Reporter in-game log viewer (outside code), written from this
// project's calls: it keeps the log and OnGUIDraw draws it.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the log messages raised while it is enabled; OnGUIDraw draws the latest ten, one line each.
/// </summary>
public class Reporter : MonoBehaviour
{
	private const int Lines = 10;
	private const float LineHeight = 20f;
	private readonly List<string> messages = new List<string>();

	private void Awake()
	{
		Application.logMessageReceived += this.Keep;
	}

	private void Keep(string condition, string stackTrace, LogType type)
	{
		if (this && this.enabled)
		{
			this.messages.Add(condition);
		}
	}

	public void OnGUIDraw()
	{
		int first = System.Math.Max(0, this.messages.Count - Lines);
		for (int i = first; i < this.messages.Count; i++)
		{
			GUI.Label(new Rect(0f, (i - first) * LineHeight, Screen.width, LineHeight), this.messages[i]);
		}
	}
}
