using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: Unity's part for the game. Registers the scenes and the kart prefab, opens the menu,
/// gazes at Play, then drives the race as a player would, by tilting the device toward the next
/// waypoint, in frames paced at real time. Prints the HUD as it changes, the knock-out messages and
/// the scene loads, and the final order once the menu is back.
/// Usage: dotnet run --project example -- [LapRace|Knockout|Sprint|MultiPlayer|Trial] [Track1..Track12|MP1..MP5]
/// </summary>
public static class Program
{
	private const float Step = 1f / 60f;
	private const int MaxFrames = 60 * 60 * 10;

	public static int Main(string[] args)
	{
		Scenes.RaceType = args.Length > 0 ? Enum.Parse<RaceType>(args[0], true) : RaceType.LapRace;
		Scenes.Track = args.Length > 1 ? Enum.Parse<Track>(args[1], true) : (Scenes.RaceType == RaceType.MultiPlayer ? Track.MP1 : Track.Track2);
		Console.WriteLine("Race: " + Scenes.RaceType + " on " + Scenes.Track);
		Scenes.Register();
		Host.LoadScene(Scenes.Menu);
		Console.WriteLine("Scene: " + Host.SceneName);
		Host.Frame(Step);
		GameManager.Instance.GazingAtPlayButton();

		Stopwatch clock = Stopwatch.StartNew();
		string scene = Host.SceneName;
		string hud = string.Empty;
		string message = string.Empty;
		bool raced = false;
		for (int frame = 1; frame <= MaxFrames; frame++)
		{
			if (Host.SceneName != scene)
			{
				scene = Host.SceneName;
				Console.WriteLine("Scene: " + scene);
				raced |= scene == Scenes.Race;
				if (raced && scene == Scenes.Menu)
				{
					PrintFinalOrder();
					return 0;
				}
			}
			if (scene == Scenes.Race)
			{
				TiltTowardNextWaypoint();
				string now = Text("Lap") + "  pos " + Text("Position") + "  best " + Text("BestLapTime");
				if (now != hud)
				{
					hud = now;
					Console.WriteLine("Lap " + now + "  lap time " + Text("LapTime") + "  " + Text("SpeedText"));
				}
				if (Text("KnockOutText") != message)
				{
					message = Text("KnockOutText");
					if (message != string.Empty)
					{
						Console.WriteLine(message);
					}
				}
			}
			Host.Frame(Step);
			int ahead = (int)(frame * Step * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0)
			{
				Thread.Sleep(ahead);
			}
		}
		Console.Error.WriteLine("The race did not end within " + MaxFrames + " frames");
		return 1;
	}

	private static string Text(string name)
	{
		GameObject found = GameObject.Find(name);
		return found ? found.GetComponent<TextMesh>().text : string.Empty;
	}

	/// <summary>
	/// Tilts the device (landscape left: tilt x steers) in proportion to the angle between the
	/// player's heading and its next waypoint.
	/// </summary>
	private static void TiltTowardNextWaypoint()
	{
		GameObject player = GameObject.Find("Player");
		RacerCalculations racer = PlayerCalculations.playerRacerCalculation;
		if (!player || !racer)
		{
			return;
		}
		Vector3 target = PlayerCalculations.waypoints[racer.currentWaypoint].position - player.transform.position;
		target.y = 0f;
		Vector3 forward = player.transform.forward;
		float angle = Vector3.Angle(forward, target) * Math.Sign(Vector3.Cross(forward, target).y);
		Host.Orientation = ScreenOrientation.LandscapeLeft;
		Host.Acceleration = new Vector3(Mathf.Clamp(angle / 60f, -1f, 1f), 0f, 0f);
	}

	private static void PrintFinalOrder()
	{
		Console.WriteLine("Final order:");
		for (int i = 0; i < PlayerCalculations.bikePositionsTemp.Count; i++)
		{
			PlayerData racer = PlayerCalculations.bikePositionsTemp[i];
			Console.WriteLine(string.Format("{0}. {1,-10} lap {2}  total {3:mm\\:ss\\.fff}  best lap {4:mm\\:ss\\.fff}", i + 1, racer.RegisteredName, racer.CurrentLap, racer.TotalTime, racer.BestLapTime));
		}
	}
}
