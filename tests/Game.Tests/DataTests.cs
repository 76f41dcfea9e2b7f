/*
 * These tests check the game's data classes on their own: the loose JSON parser, track names and
 * the knock-out time, leaderboard sorting and trimming, achievement and mission progress with
 * follow-up unlocks, and restoring defaults. Most objects are built directly. The parser needs a
 * host object because NewParser is a component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.Engine.Config;
using IxlaVel.Gaming.Engine.Leaderboard;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DataTests : HostTest
	{
		private static object Parse(string json)
		{
			// Each call creates a new Parser object with a NewParser component and parses with it.
			return Object("Parser", typeof(NewParser)).GetComponent<NewParser>().parseJson(json);
		}

		[Fact]
		public void ParserReadsNestedLooseJson()
		{
			// The input has a leading space, numbers come back as strings ("3"), round brackets
			// also make lists, and unquoted words such as x are accepted.
			Hashtable root = (Hashtable)Parse(" {\"track\": \"Florida\", \"laps\": 3, \"grid\": [[1, 2], (x, \"y\"), {\"ai\": \"Zach\"}]}");
			Assert.Equal("Florida", root["track"]);
			Assert.Equal("3", root["laps"]);
			ArrayList grid = (ArrayList)root["grid"];
			Assert.Equal(new ArrayList { "1", "2" }, (ArrayList)grid[0]);
			Assert.Equal(new ArrayList { "x", "y" }, (ArrayList)grid[1]);
			Assert.Equal("Zach", ((Hashtable)grid[2])["ai"]);
			// An empty string and an empty list stay in place as "" and an empty ArrayList.
			Assert.Equal(new ArrayList { "1", "", new ArrayList(), "2" }, (ArrayList)Parse("[1, \"\", [], 2]"));
			Hashtable flat = (Hashtable)Parse("{\"name\": \"\", \"laps\": 3}");
			Assert.Equal(string.Empty, flat["name"]);
			Assert.Equal("3", flat["laps"]);
			// Text with no enclosing object or list parses to null.
			Assert.Null(Parse("laps: 3"));
		}

		[Fact]
		public void TrackNamesAndTheKnockOutTime()
		{
			Assert.Equal("03_Poland", KGS.GetTrackName(Track.Track3));
			Assert.Equal("12_Iceland", KGS.GetTrackName(Track.Track12));
			// MP4 maps to the name with number 13.
			Assert.Equal("13_Multiplayer", KGS.GetTrackName(Track.MP4));
			KGS.KnockOutSeconds = TimeSpan.Zero;
			// The value is first set to zero, so the assertion shows that constructing
			// GetKnockOutSeconds sets KGS.KnockOutSeconds to 20 s.
			new GetKnockOutSeconds();
			Assert.Equal(TimeSpan.FromSeconds(20), KGS.KnockOutSeconds);
		}

		/// <summary>
		/// GetScores returns names in detail[0] and values in detail[1], each newline-terminated.
		/// The helper also asserts that the board exists.
		/// </summary>
		private static string[] Scores(Leaderboards boards, string id)
		{
			string[] detail;
			Assert.True(boards.GetScores(id, out detail));
			return detail;
		}

		[Fact]
		public void LeaderboardsSortAndTrimTheirScores()
		{
			Leaderboards boards = new Leaderboards();
			// This board keeps 3 scores, highest first. Of the four reports 5, 9, 1 and 7, it
			// keeps Tim 9, Pete 7 and Zach 5, and drops Kurt 1.
			boards.Add("points", "Points", 3, LeaderboardType.Score, ShortMethod.Descending);
			// This board comes from config, where the type and order are strings. Ascending puts
			// the shortest time first.
			boards.Add(new List<IxlaVel.Gaming.Engine.Config.Leaderboard> { new IxlaVel.Gaming.Engine.Config.Leaderboard { LeaderboardID = "laps", RefName = "Best laps", LeaderboardType = "Time", ShortMethod = "Ascending" } });
			foreach (var entry in new[] { ("Zach", 5f), ("Tim", 9f), ("Kurt", 1f), ("Pete", 7f) })
			{
				boards.Report("points", entry.Item1, entry.Item2);
			}
			boards.Report("laps", "Zach", TimeSpan.FromSeconds(62));
			boards.Report("laps", "Tim", TimeSpan.FromSeconds(58));
			// A report to an unknown board is ignored and does not throw.
			boards.Report("nowhere", "Tim", 3f);
			Assert.Equal(new[] { "Tim\nPete\nZach\n", "9\n7\n5\n" }, Scores(boards, "points"));
			// Tim's 58 s comes ahead of Zach's 62 s.
			Assert.Equal("Tim\nZach\n", Scores(boards, "laps")[0]);
			for (int i = 0; i < 10; i++)
			{
				boards.Report("laps", "Kurt", TimeSpan.FromSeconds(70 + i));
			}
			Assert.StartsWith("Tim\nZach\nKurt\n", Scores(boards, "laps")[0]);
			// Kurt's ten reports are not merged. Tim, Zach and ten Kurts make 12 entries, trimmed
			// to 10. The string ends with a newline, so Split gives 11 parts, and 11 - 1 = 10.
			Assert.Equal(10, Scores(boards, "laps")[1].Split('\n').Length - 1);
			string[] missing;
			Assert.False(boards.GetScores("nowhere", out missing));
			boards.ResetScores("points");
			// ResetScores empties one board, and ResetAllScores empties the rest.
			Assert.Equal(string.Empty, Scores(boards, "points")[0]);
			boards.ResetAllScores();
			Assert.Equal(string.Empty, Scores(boards, "laps")[0]);
		}

		[Fact]
		public void AchievementsAddUpProgressAndUnlockTheirFollowUps()
		{
			// Points given as the string "10" read back as 10f, and win3 stays locked until its
			// master "win" is completed.
			Achievements achievements = new Achievements(new List<IxlaVel.Gaming.Engine.Config.Achievement>
			{
				new IxlaVel.Gaming.Engine.Config.Achievement { AchievementID = "win", RefName = "Win a race", Points = "10" },
				new IxlaVel.Gaming.Engine.Config.Achievement { AchievementID = "win3", RefName = "Win three", Points = "30", IsLocked = true, MasterAchievement = "win" },
			});
			achievements.Add("lap", "Lap", 5f);
			IxlaVel.Gaming.Engine.Leaderboard.Achievement win = achievements.Get("win");
			IxlaVel.Gaming.Engine.Leaderboard.Achievement win3 = achievements.Get("win3");
			Assert.Equal(10f, win.Points);

			// A locked achievement ignores reports.
			achievements.Report("win3", 50f);
			Assert.Equal(0f, win3.Progress);
			achievements.Report("win", 60f);
			Assert.False(win.IsCompletedOnce);
			Assert.True(win3.IsLocked);
			// Progress adds up: 60 + 50 = 110, capped at 100. That completes win and unlocks win3.
			achievements.Report("win", 50f);
			Assert.Equal(100f, win.Progress);
			Assert.True(win.IsCompletedOnce);
			Assert.False(win3.IsLocked);
			achievements.Report("win", 100f);
			// Reporting a completed, non-repeatable achievement does not count it again.
			Assert.Equal(1, win.NoAchieves);
			achievements.Report("win3", 150f);
			Assert.Equal(0f, win3.Progress);
		}

		[Fact]
		public void RepeatableAchievementsCountEachCompletion()
		{
			Achievements achievements = new Achievements();
			// The true argument marks it repeatable, as the count of 2 below shows.
			achievements.MyAchivement.Add(new IxlaVel.Gaming.Engine.Leaderboard.Achievement("drift", "Drift", 1f, true));
			achievements.Report("drift", 100f);
			achievements.Report("drift", 100f);
			Assert.Equal(2, achievements.Get("drift").NoAchieves);
			// Each report of 100 completes it and adds one to NoAchieves, and Progress starts
			// again from 0.
			Assert.Equal(0f, achievements.Get("drift").Progress);
		}

		[Fact]
		public void MissionsCompleteAtTheirTargetAndUnlockFollowUps()
		{
			Missions missions = new Missions(new List<IxlaVel.Gaming.Engine.Config.Mission>
			{
				new IxlaVel.Gaming.Engine.Config.Mission { Sequence = 2, ID = "podium", Name = "Podium", TargetValue = 1f, IsLocked = true, MasterMission = "laps" },
			});
			missions.Add(1, "laps", "Drive ten laps", 10f);
			IxlaVel.Gaming.Engine.Leaderboard.Mission laps = missions.Get("laps");
			// The podium mission is locked behind laps, so this report has no effect.
			missions.Report("podium", 1f);
			Assert.False(missions.Get("podium").IsCompleted);
			missions.Report("laps", -1f);
			// A negative report does not advance laps far enough to unlock podium.
			Assert.True(missions.Get("podium").IsLocked);
			missions.Report("laps", 4f);
			Assert.True(missions.Get("podium").IsLocked);
			missions.Report("laps", 8f);
			// 4 + 8 = 12 is capped at the target of 10. That completes laps and unlocks podium.
			Assert.Equal(10f, laps.Progress);
			Assert.True(laps.IsCompleted);
			Assert.False(missions.Get("podium").IsLocked);
			missions.Report("podium", 1f);
			Assert.True(missions.Get("podium").IsCompleted);
		}

		[Fact]
		public void DefaultsAreRestored()
		{
			KeyboardControls keys = new KeyboardControls();
			keys.PrimaryAxisUP = KeyCode.W;
			keys.SecondaryFire1 = KeyCode.Mouse0;
			keys.SetDefault();
			// SetDefault brings the arrow keys back and clears the second fire key to None.
			Assert.Equal(KeyCode.UpArrow, keys.PrimaryAxisUP);
			Assert.Equal(KeyCode.None, keys.SecondaryFire1);
			ControlSensevity sensevity = new ControlSensevity { TiltSensevity = 3f };
			sensevity.SetDefault();
			Assert.Equal(1f, sensevity.TiltSensevity);
			InAppInfo info = new InAppInfo();
			info.SetDefaults();
			Assert.True(info.IsShowAds);

			Material source = Object("Text", typeof(MeshRenderer)).GetComponent<Renderer>().material;
			source.color = new Color(1f, 0f, 0f, 1f);
			LanguageData language = new LanguageData { Code = "fr" };
			language.FontMaterial = source;
			source.color = new Color(0f, 0f, 1f, 1f);
			// The setter keeps a copy of the material. Turning the source blue afterwards leaves
			// the stored red unchanged.
			Assert.Equal(1f, language.FontMaterial.color.r);
			Assert.NotSame(source, language.FontMaterial);
			language.SetDefault();
			Assert.Equal(string.Empty, language.Code);
		}
	}
}
