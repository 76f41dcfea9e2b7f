// A stand-in for Unity (not Unity itself): time, the device's input, the screen, the application,
// the log, resources and scene loads, as the host (Host.cs) sets and runs them.
using System;

namespace UnityEngine
{
	public static class Time
	{
		private static float frameDelta;
		private static float accumulator;
		private static bool inFixedStep;
		private static float scale = 1f;

		/// <summary>
		/// Unlike Unity, which gives the fixed-step time inside FixedUpdate, this is always the
		/// running sum of scaled frame steps.
		/// </summary>
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;

		/// <summary>The frame's step times timeScale; fixedDeltaTime inside FixedUpdate.</summary>
		public static float deltaTime
		{
			get { return inFixedStep ? fixedDeltaTime : frameDelta; }
		}

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		internal static void Reset()
		{
			time = 0;
			frameDelta = 0;
			accumulator = 0;
			unscaledDeltaTime = 0;
			smoothDeltaTime = 0;
			scale = 1f;
			fixedDeltaTime = 0.02f;
		}

		internal static void BeginFrame(float realStep)
		{
			unscaledDeltaTime = realStep;
			frameDelta = realStep * scale;
			// This is just the current scaled step, with no smoothing over earlier frames as
			// Unity's has.
			smoothDeltaTime = frameDelta;
			time += frameDelta;
			accumulator += frameDelta;
		}

		internal static bool TakeFixedStep()
		{
			if (accumulator < fixedDeltaTime)
			{
				return false;
			}
			accumulator -= fixedDeltaTime;
			inFixedStep = true;
			return true;
		}

		internal static void EndFixedSteps()
		{
			inFixedStep = false;
		}
	}

	public static class Input
	{
		private static readonly bool[] held = new bool[3];
		private static readonly bool[] heldBefore = new bool[3];

		public static Vector3 acceleration
		{
			get { return Host.Acceleration; }
		}

		public static Vector3 mousePosition
		{
			get { return Host.MousePosition; }
		}

		public static bool GetMouseButton(int button)
		{
			return held[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return held[button] && !heldBefore[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !held[button] && heldBefore[button];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.KeysDown.Contains(key);
		}

		internal static void BeginFrame()
		{
			Array.Copy(Host.MouseButtons, held, held.Length);
		}

		internal static void EndFrame()
		{
			Array.Copy(held, heldBefore, held.Length);
			Host.KeysDown.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
		public static ScreenOrientation orientation { get { return Host.Orientation; } }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static int targetFrameRate { get; set; } = -1;

		/// <summary>Keeps and prints the address; opens nothing.</summary>
		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			// This only sets a flag the host can read, where Unity's Quit closes the running
			// player.
			Host.QuitAsked = true;
		}

		public static void LoadLevel(string name)
		{
			Host.RequestScene(name);
		}

		internal static void Log(string message, LogType type)
		{
			Console.Error.WriteLine(message);
			LogCallback received = logMessageReceived;
			if (received != null)
			{
				received(message, string.Empty, type);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(message == null ? "Null" : message.ToString(), LogType.Log);
		}

		public static void LogError(object message)
		{
			Application.Log(message == null ? "Null" : message.ToString(), LogType.Error);
		}
	}

	public static class Resources
	{
		/// <summary>What the host registered at that path, else null.</summary>
		public static Object Load(string path)
		{
			return Host.Load(path);
		}
	}

	public enum LogType
	{
		Error = 0,
		Log = 3
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3,
		LandscapeRight = 4
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		A = 97,
		D = 100,
		S = 115,
		W = 119,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		LeftShift = 304,
		LeftControl = 306,
		LeftAlt = 308,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Host.RequestScene(sceneName);
		}
	}
}
