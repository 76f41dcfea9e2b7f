/*
 * These tests open the menu scene and check four paths. A gaze dwell on Play or Download fills a
 * progress bar, read through the renderer's "_CutOff" float, and then fades to black and loads the
 * race or opens the store link once. Looking away or switching buttons empties the bars, a raycast
 * gaze from GazeCamera does the same through the tabs, and Escape and a return to the menu reset
 * the application state. Gaze can come from direct GameManager calls or from aiming the camera.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : HostTest
	{
		private static float CutOff(string renderer)
		{
			return GameObject.Find(renderer).GetComponent<Renderer>().material.GetFloat("_CutOff");
		}

		private static void OpenMenu()
		{
			Host.LoadScene(Scenes.Menu);
			// One frame is run so the menu's objects start before any gaze call.
			Host.Frame(0.02f);
		}

		[Fact]
		public void GazeOnPlayFillsTheBarFadesToBlackAndLoadsTheRace()
		{
			OpenMenu();
			GameManager.Instance.GazingAtPlayButton();
			Host.Run(1.5f, 0.05f);
			// A bar half full after 1.5 s matches a 3 s dwell. By 3.1 s the bar is back to 0, the
			// black screen is about half faded 0.5 s later, and the race loads about 0.6 s after
			// that.
			Assert.InRange(CutOff("ProgressPlay"), 0.45f, 0.55f);
			Host.Run(1.6f, 0.05f);
			Assert.Equal(0f, CutOff("ProgressPlay"));
			Host.Run(0.5f, 0.05f);
			Assert.InRange(GameObject.Find("BlackScreen").GetComponent<Renderer>().material.color.a, 0.3f, 0.7f);
			Host.Run(0.6f, 0.05f);
			Assert.Equal(Scenes.Race, Host.SceneName);
		}

		[Fact]
		public void GazeOnDownloadOpensTheStoreOnceAndLookingAwayEmptiesTheBars()
		{
			OpenMenu();
			GameManager.Instance.GazingAtDownloadButton();
			Host.Run(1.5f, 0.05f);
			Assert.InRange(CutOff("ProgressDownLoad"), 0.45f, 0.55f);
			Host.Run(2f, 0.05f);
			Assert.Single(Host.OpenedUrls);
			Assert.Contains("play.google.com", Host.OpenedUrls[0]);

			GameManager.Instance.GazingAtPlayButton();
			Host.Run(1f, 0.05f);
			// Looking away after 1 s empties the Play bar without loading anything.
			GameManager.Instance.CurrentlyNotGazing();
			Host.Run(1f, 0.05f);
			Assert.Equal(0f, CutOff("ProgressPlay"));
			Assert.Equal(Scenes.Menu, Host.SceneName);
		}

		[Fact]
		public void SwitchingTheGazeStartsTheOtherButtonsHoldOver()
		{
			OpenMenu();
			GameManager.Instance.GazingAtPlayButton();
			Host.Run(2f, 0.05f);
			GameManager.Instance.GazingAtDownloadButton();
			Host.Run(2f, 0.05f);
			GameManager.Instance.GazingAtPlayButton();
			Host.Run(2f, 0.05f);
			// Each switch comes after 2 s, before a 3 s dwell ends, so neither button ever fires.
			Assert.Empty(Host.OpenedUrls);
			Assert.Equal(Scenes.Menu, Host.SceneName);
		}

		[Fact]
		public void EscapeQuits()
		{
			OpenMenu();
			// Input.EndFrame clears KeysDown, so Escape counts for this one frame only.
			Host.KeysDown.Add(KeyCode.Escape);
			Host.Frame(0.02f);
			Assert.True(Host.QuitAsked);
		}

		private static void LookAt(string tab)
		{
			GameObject camera = GameObject.Find("GazeCamera");
			camera.transform.rotation = Quaternion.LookRotation(GameObject.Find(tab).transform.position - camera.transform.position);
		}

		[Fact]
		public void RaycastGazeOpensTheDownloadOncePerDwellAndPlayLoadsTheRace()
		{
			OpenMenu();
			LookAt("uiTexTabDownLoad");
			Host.Run(1.5f, 0.05f);
			Assert.InRange(CutOff("GazeProgressDownLoad"), 0.45f, 0.55f);
			Host.Run(5f, 0.05f);
			// The raycast path opens its own link, only once however long the gaze lasts.
			Assert.Equal(new[] { "https://apps.example/app/download" }, Host.OpenedUrls);

			GameObject.Find("GazeCamera").transform.rotation = Quaternion.LookRotation(-Vector3.forward);
			Host.Frame(0.05f);
			// Looking away empties the raycast bar within one frame. A new dwell of 3.2 s opens
			// the link a second time.
			Assert.Equal(0f, CutOff("GazeProgressDownLoad"));
			LookAt("uiTexTabDownLoad");
			Host.Run(3.2f, 0.05f);
			Assert.Equal(2, Host.OpenedUrls.Count);

			LookAt("uiTexTabPlay");
			Host.Run(3.2f, 0.05f);
			// A completed dwell on Play turns the black screen on first, and the race loads about
			// 1.1 s later.
			Assert.True(GameManager.Instance.BlackScreen.activeSelf);
			Host.Run(1.1f, 0.05f);
			Assert.Equal(Scenes.Race, Host.SceneName);
		}

		[Fact]
		public void ReturningToTheMenuSetsTimeScaleBackToOne()
		{
			GameManager manager = Object("GameManager", typeof(GameManager)).GetComponent<GameManager>();
			// The GameManager is present but disabled, and one frame after SignifyReturnToMainMenu
			// is created, timeScale is back to 1.
			manager.enabled = false;
			Time.timeScale = 12f;
			Object("Signify", typeof(SignifyReturnToMainMenu));
			Host.Frame(0.02f);
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
