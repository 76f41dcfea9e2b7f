/*
 * Holds static values shared across the game (next scene, player identity, knockout time, track
 * pointer) and maps each Track value to a name string. Constructing GetKnockOutSeconds is what
 * sets the shared knockout time.
 */
using System;
using UnityEngine;

public class KGS : MonoBehaviour
{
	public static string NextScene = string.Empty;
	public static string FacebookId = string.Empty;
	public static string FacebookName = string.Empty;
	public static TimeSpan KnockOutSeconds;
	public static int CurrentTrackPointer = 0;

	/// <summary>
	/// Tracks 1 to 12 each get their own name, the five MP tracks share one name, and any other
	/// value falls back to "MainMenu".
	/// </summary>
	public static string GetTrackName(Track track)
	{
		switch (track)
		{
			case Track.Track1: return "01_France";
			case Track.Track2: return "02_Florida";
			case Track.Track3: return "03_Poland";
			case Track.Track4: return "04_Istanbul";
			case Track.Track5: return "05_Australia";
			case Track.Track6: return "06_Japan";
			case Track.Track7: return "07_Bahrain";
			case Track.Track8: return "08_Austria";
			case Track.Track9: return "09_California";
			case Track.Track10: return "10_China";
			case Track.Track11: return "11_India";
			case Track.Track12: return "12_Iceland";

			case Track.MP1:
			case Track.MP2:
			case Track.MP3:
			case Track.MP4:
			case Track.MP5:
				return "13_Multiplayer";

			default: return "MainMenu";
		}
	}
}

public class GetKnockOutSeconds
{
	public GetKnockOutSeconds()
	{
		// Arguments are days, hours, minutes and seconds, so this gives 20 seconds in the static
		// field that every reader of KGS sees.
		KGS.KnockOutSeconds = new TimeSpan(0, 0, 0, 20);
	}
}
