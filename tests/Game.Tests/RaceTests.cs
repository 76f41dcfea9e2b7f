/*
 * Drives the race scene through the HostTest helpers and checks the game's static
 * PlayerCalculations state and its HUD text meshes. Each test loads a race, usually with
 * StartRace. It then moves karts by teleporting them onto waypoints or the StartCollider with
 * Visit, so that one physics step fires their triggers. Timed phases such as the countdown, the
 * knockout timer and the end-of-race fade are reached with RunGame, which counts game seconds at
 * the current Time.timeScale, or with Host.Run, which counts real seconds.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RaceTests : HostTest
	{
		/// <summary>
		/// Includes the player's kart as well as the AIs, so the length equals the number of karts
		/// on the grid.
		/// </summary>
		private static RacerCalculations[] Racers()
		{
			return UnityEngine.Object.FindObjectsOfType<RacerCalculations>();
		}

		/// <summary>
		/// Builds the tag from the number, so 3 looks up the kart tagged AI3.
		/// </summary>
		private static GameObject Ai(int number)
		{
			return GameObject.FindWithTag("AI" + number);
		}

		/// <summary>
		/// Each row gives the race type, the track, the expected kart count and the expected
		/// MaximumLaps; for example, Knockout on Track4 expects 6 karts and 10 laps.
		/// </summary>
		[Theory]
		[InlineData(RaceType.LapRace, Track.Track2, 6, 3)]
		[InlineData(RaceType.Knockout, Track.Track4, 6, 10)]
		[InlineData(RaceType.Sprint, Track.Track12, 2, 1)]
		[InlineData(RaceType.MultiPlayer, Track.MP2, 2, 1)]
		[InlineData(RaceType.Trial, Track.Track1, 1, 1)]
		public void RaceSetUpSpawnsTheKartsOnTheGrid(RaceType race, Track track, int karts, int laps)
		{
			// The scene is loaded once with the default settings before StartRace loads it again
			// with this row's race and track, so setup must also work on a repeated load.
			Host.LoadScene(Scenes.Race);
			GameObject player = StartRace(race, track);
			// After the countdown the race runs at a timeScale of 12, which is why the helpers
			// divide game seconds by Time.timeScale.
			Assert.Equal(12f, Time.timeScale);
			PositionsAndRotations grid = TrackStartPositions.GetStartPositionAndRotation(track);
			Assert.Equal(karts, Racers().Length);
			Assert.Equal(karts, PlayerCalculations.PlayerCount);
			Assert.Equal(laps, PlayerCalculations.MaximumLaps);
			Assert.True(Vector3.Distance(player.transform.position, grid.PlayerPosition) < 30f);
			Assert.Equal(karts, PlayerCalculations.SelectedNames.Distinct().Count());
			Assert.NotEmpty(PlayerCalculations.waypoints);
			Assert.DoesNotContain(null, PlayerCalculations.waypointsAlternate);
			// The alternate waypoints come from a parent named Route_2_Waypoint in multiplayer
			// races and BestPath_2 in all other race types.
			Assert.Equal(race == RaceType.MultiPlayer ? "Route_2_Waypoint" : "BestPath_2", PlayerCalculations.waypointsAlternate[0].parent.name);
		}

		[Fact]
		public void CountdownStartsTheStopwatchesAndNamesTheAis()
		{
			Scenes.RaceType = RaceType.LapRace;
			Host.LoadScene(Scenes.Race);
			// Together with the 0.6 below, this brackets the countdown: IsReadyGo is still false
			// at 0.5 game seconds and true by 1.1, the time StartRace also runs.
			RunGame(0.5f);
			Assert.False(PlayerCalculations.IsReadyGo);
			RunGame(0.6f);
			Assert.True(PlayerCalculations.IsReadyGo);
			// A real 30 ms sleep before the step lets the lap stopwatch move off 00:00.000.
			Thread.Sleep(30);
			Step();
			Assert.NotEqual("00:00.000", Text("LapTime"));
			// Every racer first touches waypoint 0, and only then are the five AI names read and
			// checked to be distinct entries of SelectedNames.
			foreach (RacerCalculations racer in Racers())
			{
				Visit(racer.gameObject, PlayerCalculations.waypoints[0]);
			}
			string[] names = Racers().Where(r => r.IsAI).Select(r => r.BikeData.RegisteredName).ToArray();
			Assert.Equal(5, names.Distinct().Count());
			Assert.All(names, n => Assert.Contains(n, PlayerCalculations.SelectedNames));
		}

		[Fact]
		public void ALapCountsAtTheStartLineWithTimesOnTheHud()
		{
			GameObject player = StartRace(RaceType.LapRace);
			Visit(player, GameObject.Find("StartCollider").transform);
			Assert.Equal("1/3", Text("Lap"));
			// The 60 ms sleep makes the counted lap long enough to give a non-zero best lap time.
			Thread.Sleep(60);
			DriveLap(player);
			Assert.Equal("2/3", Text("Lap"));
			Step();
			Assert.Matches(@"^\d\d:\d\d\.\d{3}$", Text("LapTime"));
			Assert.Matches(@"^\d\d:\d\d\.\d{3}$", Text("BestLapTime"));
			Assert.NotEqual("00:00.000", Text("BestLapTime"));
			// Fixed-width mm:ss.fff strings sort like times, so the ordinal comparison checks that
			// the fresh lap time is below the best lap, e.g. "00:00.010" against "00:00.080".
			Assert.True(string.CompareOrdinal(Text("LapTime"), Text("BestLapTime")) < 0);
			Assert.Matches(@"^\d+ kph$", Text("SpeedText"));
		}

		[Fact]
		public void LapRulesCheckpointsInOrderAndAFasterLapScores()
		{
			GameObject player = StartRace(RaceType.LapRace);
			Transform start = GameObject.Find("StartCollider").transform;
			Visit(player, start);
			// With 20 waypoints, quarter is 5 and the skipped indices are 5, 10 and 15; each pass
			// misses one waypoint, so the lap must stay at 1/3.
			int quarter = PlayerCalculations.waypoints.Count / 4;
			foreach (int skipped in new[] { quarter, quarter * 2, quarter * 3 })
			{
				foreach (Transform waypoint in PlayerCalculations.waypoints.Where((w, i) => i != skipped))
				{
					Visit(player, waypoint);
				}
				Visit(player, start);
				Assert.Equal("1/3", Text("Lap"));
			}
			// The 300 ms sleep slows the next lap, which scores 0; the lap driven straight after
			// it is faster and must raise Score.
			Thread.Sleep(300);
			DriveLap(player);
			Assert.Equal(0, PlayerCalculations.Score);
			DriveLap(player);
			Assert.Equal("3/3", Text("Lap"));
			Assert.True(PlayerCalculations.Score > 0);
			int score = PlayerCalculations.Score;
			string best = Text("BestLapTime");
			// A lap made only of waypoint 0 and the start line is incomplete, so it must leave
			// both Score and BestLapTime unchanged.
			Visit(player, PlayerCalculations.waypoints[0]);
			Visit(player, start);
			Step();
			Assert.Equal(score, PlayerCalculations.Score);
			Assert.Equal(best, Text("BestLapTime"));
		}

		[Fact]
		public void StandingsFollowProgressAcrossLaps()
		{
			GameObject player = StartRace(RaceType.LapRace);
			foreach (RacerCalculations racer in Racers())
			{
				Visit(racer.gameObject, PlayerCalculations.waypoints[5]);
			}
			// Leaves AI1 ahead at waypoint 6, everyone else at 5 and the player back at 4, so the
			// player is last and AI1 leads bikePositions.
			Visit(Ai(1), PlayerCalculations.waypoints[6]);
			Visit(player, PlayerCalculations.waypoints[4]);
			Assert.Equal("6/6", Text("Position"));
			Assert.Equal(6, PlayerCalculations.bikePositions.Count);
			Assert.Equal("AI1", PlayerCalculations.bikePositions[0].PlayerTag);
			Visit(player, GameObject.Find("StartCollider").transform);
			// Crossing the start and then waypoint 0 puts the player a lap ahead, first, and marks
			// isOverTaked[0].
			Visit(player, PlayerCalculations.waypoints[0]);
			Assert.Equal("1/6", Text("Position"));
			Assert.True(PlayerCalculations.isOverTaked[0]);
			Assert.False(PlayerCalculations.isOverTaked[1]);
		}

		[Fact]
		public void FinishingTheLastLapFadesAndGoesBackToTheMenu()
		{
			// A Sprint has one lap, as the theory rows show, so a single DriveLap finishes it and
			// timeScale returns to 1 for the real-time fade.
			GameObject player = StartRace(RaceType.Sprint);
			Visit(player, GameObject.Find("StartCollider").transform);
			DriveLap(player);
			Assert.Equal(1f, Time.timeScale);
			Host.Run(0.5f);
			Assert.InRange(GameObject.Find("BlackScreen").GetComponent<Renderer>().material.color.a, 0.3f, 0.7f);
			Host.Run(0.6f);
			Assert.Equal(Scenes.Menu, Host.SceneName);
			Assert.True(PlayerCalculations.IsRaceFinished);
		}

		[Fact]
		public void KnockoutRemovesTheLastRacerEachCountdownUntilThePlayerWins()
		{
			GameObject player = StartRace(RaceType.Knockout);
			Step();
			Assert.Equal("22", Text("KnockOutTimerText"));
			Assert.Equal("1", Text("Lap"));
			for (int left = 5; left >= 1; left--)
			{
				// The first knockout comes after 23.5 game seconds, a little past the 22 shown at
				// the start, and each later one after 20.5.
				RunGame(left == 5 ? 23.5f : 20.5f);
				// The racers left pass the knocked-out ones, which stay in the standings where they stopped.
				foreach (RacerCalculations racer in Racers().Where(r => r.IsAI))
				{
					// For left = 5, the AIs reach waypoint 7, AI5 is set back to 6 and the player
					// jumps to 15, so AI5 is last and is removed, leaving 5 racers.
					Visit(racer.gameObject, PlayerCalculations.waypoints[12 - left]);
				}
				GameObject last = Ai(left);
				Visit(last, PlayerCalculations.waypoints[11 - left]);
				Visit(player, PlayerCalculations.waypoints[20 - left]);
				// Assert.False on the removed kart relies on Unity treating a destroyed object as
				// false.
				Assert.False(last);
				Assert.Equal(left, PlayerCalculations.PlayerCount);
				// With one racer left the player has won, so no knockout message is checked on
				// that round.
				if (left > 1)
				{
					Assert.Matches("^(" + string.Join("|", PlayerCalculations.AINames) + ") has been knocked out$", Text("KnockOutText"));
					RunGame(3.1f);
					Assert.Equal(string.Empty, Text("KnockOutText"));
				}
			}
			Assert.True(PlayerCalculations.IsRaceFinished);
			Step();
			Assert.False(GameObject.Find("KnockOutTimerText").GetComponent<Renderer>().enabled);
			Assert.Equal("Player", PlayerCalculations.bikeNames[0]);
			Host.Run(1.1f);
			Assert.Equal(Scenes.Menu, Host.SceneName);
		}

		[Fact]
		public void AKnockedOutPlayerSeesTheMessageThenTheKartsAreCappedAndTheRaceEnds()
		{
			GameObject player = StartRace(RaceType.Knockout);
			RunGame(23.5f);
			foreach (RacerCalculations racer in Racers().Where(r => r.IsAI))
			{
				Visit(racer.gameObject, PlayerCalculations.waypoints[3]);
			}
			// The player at waypoint 1 is behind every AI at waypoint 3, so the player is the one
			// knocked out.
			Visit(player, PlayerCalculations.waypoints[1]);
			Assert.Equal("You have been knocked out", Text("KnockOutText"));
			Assert.True(PlayerCalculations.isDelayForKnockoutMessage);
			Step();
			// Once the player is out, the player's top speed is capped at 40 and AI torque at 35,
			// and the player is listed last among six names.
			Assert.Equal(40f, player.GetComponent<CarController>().GetMaxSpeed());
			Assert.Equal(35f, Ai(1).GetComponent<CarController>().GetMaxTorque());
			Assert.Equal(6, PlayerCalculations.bikeNames.Count(n => n != null));
			Assert.Equal("Player", PlayerCalculations.bikeNames[5]);
			// The race scene remains after 2.5 game seconds; the menu appears only after a further
			// 0.6 game seconds and 1.1 real seconds.
			RunGame(2.5f);
			Assert.Equal(Scenes.Race, Host.SceneName);
			RunGame(0.6f);
			Host.Run(1.1f);
			Assert.Equal(Scenes.Menu, Host.SceneName);
		}
	}
}
