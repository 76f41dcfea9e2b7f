/*
 * Exercises scene utility components one at a time: each test builds bare GameObjects in code,
 * adds the component, and advances the host with Host.Frame or Host.Run. Results are read back as
 * child names and positions, material texture offsets, GUI labels gathered in Host.Labels, or
 * Application.targetFrameRate. The Object helper from HostTest adds the listed components in the
 * given order. A magnet test also drives the static _MagnetEffect switch, first pointing it at a
 * named target and later cancelling it.
 */
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ToolTests : HostTest
	{
		private static string[] Names(GameObject parent)
		{
			// Returns the names of the direct children in sibling order.
			return parent.transform.Cast<Transform>().Select(t => t.name).ToArray();
		}

		[Fact]
		public void NamePathsNumbersTheChildrenWithTwoDigits()
		{
			// Eleven children make the last index 10, which checks that the numbering pads to two
			// digits from 00.
			GameObject path = new GameObject("Path");
			for (int i = 0; i < 11; i++)
			{
				new GameObject("Waypoint").transform.parent = path.transform;
			}
			path.AddComponent<NamePaths>();
			Assert.Equal(new[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10" }, Names(path));
		}

		/// <summary>Generates from a centre path of four waypoints, 10 apart along z.</summary>
		private static void Generate(GenPathSide side, float distance, bool reversed)
		{
			GameObject centre = new GameObject("Centre");
			for (int i = 0; i < 4; i++)
			{
				GameObject waypoint = new GameObject("0" + i);
				waypoint.transform.position = new Vector3(0f, 0f, i * 10f);
				waypoint.transform.parent = centre.transform;
			}
			PathGenerator generator = Object("Generator", typeof(PathGenerator)).GetComponent<PathGenerator>();
			generator.CenterPath = centre.transform;
			generator.GenPathAt = side;
			generator.Distance = distance;
			generator.GenReversedPath = reversed;
			// One 0.02 s frame is enough for the generator to build its paths from the centre
			// waypoints at z 0, 10, 20 and 30.
			Host.Frame(0.02f);
		}

		[Fact]
		public void PathGeneratorMakesReversedRenumberedCopiesOnBothSides()
		{
			Generate(GenPathSide.LeftRight, 2f, true);
			GameObject left = GameObject.Find("BestPath_1");
			GameObject right = GameObject.Find("BestPath_2");
			// Reversal keeps 00 first and runs the other names backwards, while child 1 still sits
			// at z 10, offset 2 to the left, facing along -z.
			Assert.Equal(new[] { "00", "03", "02", "01" }, Names(left));
			// The right-hand copies carry a " 1" suffix on each name and sit at +2 on x.
			Assert.Equal(new[] { "00 1", "03 1", "02 1", "01 1" }, Names(right));
			Assert.Equal(new Vector3(-2f, 0f, 10f), left.transform.GetChild(1).position);
			Assert.Equal(new Vector3(2f, 0f, 10f), right.transform.GetChild(1).position);
			Assert.Equal(-1f, left.transform.GetChild(1).forward.z, 3);
		}

		[Fact]
		public void PathGeneratorOnOneSideKeepsTheOrder()
		{
			Generate(GenPathSide.Right, 3f, false);
			// Only BestPath_2 is made for the right side, and without reversal both the order and
			// the +z facing are kept.
			Assert.Null(GameObject.Find("BestPath_1"));
			GameObject right = GameObject.Find("BestPath_2");
			Assert.Equal(new[] { "00 1", "01 1", "02 1", "03 1" }, Names(right));
			Assert.Equal(new Vector3(3f, 0f, 30f), right.transform.GetChild(3).position);
			Assert.Equal(1f, right.transform.GetChild(3).forward.z, 3);
		}

		private static Fountain NewFountain()
		{
			return Object("Fountain", typeof(MeshRenderer), typeof(Fountain)).GetComponent<Fountain>();
		}

		private static Vector2 Offset(Fountain fountain)
		{
			return fountain.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		}

		[Fact]
		public void FountainScrollsRegularlyAndWrapsFromTheBottom()
		{
			Fountain fountain = NewFountain();
			fountain.IsStartFromBottam = true;
			fountain.FallSpeed = 0.5f;
			fountain.WindSpeed = -0.25f;
			Host.Frame(0.1f);
			// Starting from the bottom puts y at -1, so one 0.1 s frame at FallSpeed 0.5 gives -1
			// + 0.05 = -0.95; WindSpeed -0.25 moves x by -0.025, read back as 0.975.
			Assert.Equal(-0.95f, Offset(fountain).y, 3);
			Assert.Equal(0.975f, Offset(fountain).x, 3);
			Host.Run(2f, 0.1f);
			// Twenty more frames add 20 × 0.05, taking y from -0.95 to 0.05.
			Assert.Equal(0.05f, Offset(fountain).y, 2);
			Host.Run(2.3f, 0.1f);
			// After 2.3 s more, y has wrapped back to between -1 and -0.8.
			Assert.InRange(Offset(fountain).y, -1f, -0.8f);
		}

		[Fact]
		public void FixedFountainStepsThroughItsArrays()
		{
			Fountain fountain = NewFountain();
			fountain.AnimationType = AnimationType.Fixed;
			// Fixed animation reads its steps from FallSpeedArray: y stays 0 on the first frame,
			// then reads 0.25 and, two frames later, 0.75.
			fountain.FallSpeedArray.AddRange(new[] { 0.25f, 0.5f });
			Host.Frame(0.1f);
			Assert.Equal(0f, Offset(fountain).y, 3);
			Host.Frame(0.1f);
			Assert.Equal(0.25f, Offset(fountain).y, 3);
			Host.Run(0.2f, 0.1f);
			Assert.Equal(0.75f, Offset(fountain).y, 3);
			Host.Run(0.4f, 0.1f);
			Assert.Equal(0f, Offset(fountain).y, 3);
		}

		private static GameObject Magnet(Vector3 position, params Vector3[] children)
		{
			GameObject magnet = new GameObject("Magnet");
			magnet.transform.position = position;
			foreach (Vector3 child in children)
			{
				GameObject coin = new GameObject("Coin");
				coin.transform.position = child;
				coin.transform.parent = magnet.transform;
			}
			magnet.AddComponent<MagnetEffect>();
			return magnet;
		}

		[Fact]
		public void MagnetsPullTheirChildrenToTheTargetUntilTurnedOff()
		{
			new GameObject("Kart").transform.position = new Vector3(0f, 0f, 0f);
			// Points the magnets at the object named Kart at the origin before any magnet is made.
			_MagnetEffect.MagnetEffect("Kart");
			GameObject magnet = Magnet(new Vector3(10f, 0f, 0f), new Vector3(10f, 0f, 0f), new Vector3(0f, 0f, 20f));
			Host.Frame(0.05f);
			Transform coin = magnet.transform.GetChild(0);
			// After one 0.05 s frame, the child that started at x 10 has moved partway toward the
			// target.
			Assert.InRange(coin.position.x, 5f, 9.9f);
			Host.Run(1f, 0.05f);
			Assert.Equal(Vector3.zero, coin.position);
			Assert.Equal(Vector3.zero, magnet.transform.GetChild(1).position);

			// After "Cancel", a new magnet leaves its child at its starting position for a whole
			// second.
			_MagnetEffect.MagnetEffect("Cancel");
			GameObject later = Magnet(new Vector3(10f, 0f, 0f), new Vector3(10f, 0f, 0f));
			Host.Run(1f, 0.05f);
			Assert.Equal(new Vector3(10f, 0f, 0f), later.transform.GetChild(0).position);
		}

		[Fact]
		public void FpsDisplayShowsTheFrameTimeAndTargetFpsAsksForSixty()
		{
			Object("Display", typeof(FPSDisplay), typeof(TargetFps));
			Host.Run(2f, 1f / 60f);
			// Frames of 1/60 s give a frame time of 16.7 ms and 60 fps, shown as the single GUI
			// label.
			Assert.Equal("16.7 ms (60 fps)", Host.Labels.Single().Value);
			Assert.Equal(60, Application.targetFrameRate);
		}

		[Fact]
		public void ReporterGuiDrawsTheLogKeptWhileEnabled()
		{
			GameObject log = Object("Log", typeof(Reporter), typeof(ReporterGUI));
			Debug.Log("lap 2");
			log.GetComponent<Reporter>().enabled = false;
			Debug.Log("hidden");
			Host.Frame(0.02f);
			// Only messages logged while Reporter is enabled are kept, so "hidden" never reaches
			// the drawn labels.
			Assert.Equal(new[] { "lap 2" }, Host.Labels.Select(l => l.Value).ToArray());
		}
	}
}
