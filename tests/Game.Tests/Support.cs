using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// A fresh host for each test, with the example's scenes and kart prefab registered on a small loop.
	/// </summary>
	public abstract class HostTest
	{
		protected HostTest()
		{
			Host.Reset();
			Scenes.RaceType = RaceType.LapRace;
			Scenes.Track = Track.Track2;
			Scenes.LoopRadius = 150f;
			Scenes.Register();
		}

		/// <summary>Frames of one physics step each, at the current timeScale.</summary>
		protected static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Host.Frame(Time.fixedDeltaTime * 1.0001f / Time.timeScale);
			}
		}

		/// <summary>Runs frames for a number of seconds of game time.</summary>
		protected static void RunGame(float seconds)
		{
			Host.Run(seconds / Time.timeScale);
		}

		/// <summary>Loads the race scene and runs past the countdown; returns the player's kart.</summary>
		protected static GameObject StartRace(RaceType race, Track track = Track.Track2)
		{
			Scenes.RaceType = race;
			Scenes.Track = track;
			Host.LoadScene(Scenes.Race);
			RunGame(1.1f);
			return GameObject.Find("Player");
		}

		/// <summary>Puts the kart at rest on the place, so that the physics step sends its trigger entries.</summary>
		protected static void Visit(GameObject kart, Transform place)
		{
			kart.transform.position = place.position;
			kart.GetComponent<Rigidbody>().velocity = Vector3.zero;
			Step();
		}

		/// <summary>Every waypoint in order, then the start line.</summary>
		protected static void DriveLap(GameObject kart)
		{
			foreach (Transform waypoint in PlayerCalculations.waypoints)
			{
				Visit(kart, waypoint);
			}
			Visit(kart, GameObject.Find("StartCollider").transform);
		}

		protected static string Text(string name)
		{
			return GameObject.Find(name).GetComponent<TextMesh>().text;
		}

		protected static GameObject Object(string name, params System.Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (System.Type type in components)
			{
				go.AddComponent(type);
			}
			return go;
		}

		protected static void Set(object target, string field, object value)
		{
			Field(target, field).SetValue(target, value);
		}

		private static FieldInfo Field(object target, string name)
		{
			for (System.Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null)
				{
					return f;
				}
			}
			throw new System.ArgumentException(name);
		}
	}
}
