using System;
using UnityEngine;

/// <summary>
/// What Unity's scenes and Resources hold, built through the stand-in's host side: the menu, the
/// race scene for the race and track chosen, and the kart prefab.
/// </summary>
public static class Scenes
{
	public const string Menu = "Mainmenu";
	public const string Race = "02_Florida CardBoard";
	public const string KartPrefab = "Prefabs/Karts/Kart6";

	public static RaceType RaceType = RaceType.LapRace;
	public static Track Track = Track.Track2;
	/// <summary>
	/// The loop's radius: AI karts turn at a rate that follows unscaled time while the race runs at
	/// timeScale 12, so they need a wide track.
	/// </summary>
	public static float LoopRadius = 450f;
	public static float WaypointSpacing = 30f;

	public static void Register()
	{
		Host.RegisterScene(Menu, BuildMenu);
		Host.RegisterScene(Race, BuildRace);
		Host.RegisterResource(KartPrefab, BuildKart);
	}

	public static void BuildMenu()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.ProgressPlay = new GameObject("ProgressPlay").AddComponent<MeshRenderer>();
		manager.ProgressDownLoad = new GameObject("ProgressDownLoad").AddComponent<MeshRenderer>();
		manager.BlackScreen = BlackScreen();
		new GameObject("SignifyReturnToMainMenu").AddComponent<SignifyReturnToMainMenu>();
		GameObject camera = new GameObject("GazeCamera");
		camera.AddComponent<Camera>();
		DownLoadApplication gaze = camera.AddComponent<DownLoadApplication>();
		gaze.ProgressPlay = new GameObject("GazeProgressPlay").AddComponent<MeshRenderer>();
		gaze.ProgressDownLoad = new GameObject("GazeProgressDownLoad").AddComponent<MeshRenderer>();
		Box("uiTexTabPlay", new Vector3(-2f, 0f, 5f), new Vector3(2f, 1f, 0.1f), false);
		Box("uiTexTabDownLoad", new Vector3(2f, 0f, 5f), new Vector3(2f, 1f, 0.1f), false);
	}

	/// <summary>
	/// The race scene: the HUD texts, the camera pivot, the waypoint loop through the track's start
	/// grid with the start line ahead of it, then PlayerCalculations and ReadyGo.
	/// </summary>
	public static void BuildRace()
	{
		foreach (string text in new string[] { "KnockOutText", "SpeedText", "LapTime", "BestLapTime", "Position", "Lap" })
		{
			new GameObject(text).AddComponent<TextMesh>();
		}
		GameObject timer = new GameObject("KnockOutTimerText");
		timer.AddComponent<TextMesh>();
		timer.AddComponent<MeshRenderer>();
		new GameObject("UTurnIndicator");
		GameObject camera = new GameObject("Camera");
		new GameObject("Pivot").transform.parent = camera.transform;
		BlackScreen();

		PositionsAndRotations grid = TrackStartPositions.GetStartPositionAndRotation(Track);
		Quaternion heading = Quaternion.Euler(grid.PlayerRotation);
		Vector3 forward = heading * Vector3.forward;
		Vector3 right = heading * Vector3.right;
		Vector3 centre = grid.PlayerPosition;
		float front = 0f;
		foreach (Vector3 slot in grid.StartPositions)
		{
			centre += slot;
			front = Math.Max(front, Vector3.Dot(slot - grid.PlayerPosition, forward));
		}
		centre /= grid.StartPositions.Count + 1;
		Vector3 start = centre + forward * (Vector3.Dot(grid.PlayerPosition - centre, forward) + front + 10f);
		Vector3 across = new Vector3(Math.Abs(right.x), 0f, Math.Abs(right.z)) * 60f;
		Vector3 along = new Vector3(Math.Abs(forward.x), 0f, Math.Abs(forward.z)) * 2f;
		Box("StartCollider", start, across + along + Vector3.up * 10f, true);
		if (RaceType == RaceType.MultiPlayer)
		{
			Loop("Route_" + (Track - Track.MP1 + 1) + "_Waypoint", start, forward, right, 0f);
		}
		else
		{
			Loop("BestPath_1", start, forward, right, 0f);
			Loop("BestPath_2", start, forward, right, 4f);
		}

		GameObject calculations = new GameObject("PlayerCalculationObj");
		PlayerCalculations race = calculations.AddComponent<PlayerCalculations>();
		race.TempRace = RaceType;
		race.TempTrack = Track;
		calculations.AddComponent<ReadyGo>();
	}

	/// <summary>
	/// A circle turning right from the start line, its waypoints "00" to "NN" tagged WayPoint with
	/// trigger boxes, half a spacing clear of the line on either side; offset widens it to the left.
	/// </summary>
	private static void Loop(string name, Vector3 start, Vector3 forward, Vector3 right, float offset)
	{
		GameObject path = new GameObject(name);
		float radius = LoopRadius + offset;
		Vector3 centre = start + right * LoopRadius;
		int count = (int)(2f * Math.PI * LoopRadius / WaypointSpacing);
		for (int i = 0; i < count; i++)
		{
			double angle = 2.0 * Math.PI * (i + 0.5) / count;
			Vector3 position = centre - right * (radius * (float)Math.Cos(angle)) + forward * (radius * (float)Math.Sin(angle));
			// Wide across the track, where the AI karts drift out, and short along it.
			Vector3 outward = new Vector3(Math.Abs(position.x - centre.x), 0f, Math.Abs(position.z - centre.z)) / radius;
			Vector3 size = outward * 60f + new Vector3(outward.z, 0f, outward.x) * 28f + Vector3.up * 10f;
			GameObject waypoint = Box((i < 10 ? "0" : string.Empty) + i, position, size, true);
			waypoint.tag = "WayPoint";
			waypoint.transform.parent = path.transform;
		}
	}

	private static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// An active black quad at alpha 0, for the fades.
	/// </summary>
	private static GameObject BlackScreen()
	{
		GameObject screen = new GameObject("BlackScreen");
		screen.AddComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 0f);
		return screen;
	}

	/// <summary>
	/// The kart: its body, controller, driver, race bookkeeping and self-righting on the root; the
	/// rider's animation, the body box and four wheels as children.
	/// </summary>
	public static GameObject BuildKart()
	{
		GameObject kart = new GameObject("Kart6");
		kart.tag = "Player";
		kart.layer = 8;
		kart.AddComponent<Rigidbody>();
		CarController car = kart.AddComponent<CarController>();
		CarUserControl control = kart.AddComponent<CarUserControl>();
		control.animations.Still = new AnimationClip { name = "Still" };
		control.animations.right = new AnimationClip { name = "LeanRight" };
		control.animations.left = new AnimationClip { name = "LeanLeft" };
		kart.AddComponent<RacerCalculations>();
		kart.AddComponent<CarSelfRighting>();
		kart.AddComponent<MeshRenderer>();
		Child(kart, "Player", Vector3.zero).AddComponent<Animation>();
		BoxCollider body = Child(kart, "Collider", Vector3.zero).AddComponent<BoxCollider>();
		body.center = new Vector3(0f, 0.5f, 0f);
		body.size = new Vector3(1.2f, 1.2f, 2f);
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = Child(kart, "Wheel" + i, new Vector3(i % 2 == 0 ? -0.6f : 0.6f, 0f, i < 2 ? 0.7f : -0.7f));
			wheel.AddComponent<WheelCollider>();
			Wheel part = wheel.AddComponent<Wheel>();
			part.car = car;
			part.wheelModel = wheel;
		}
		return kart;
	}

	private static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}
}
