/*
 * These tests drive a Button through the host's simulated mouse, one 0.02 s frame per Touch, and
 * check four things: the notifications it posts, its visual effects, the static scale lock, and a
 * notification routed into a race. Each ButtonEvent's Function string matches a Listener method
 * name, so the order of entries in Listener.Heard records the order in which the button raised its
 * events. NewButton builds a fresh scene for each test and settles it with the mouse off the
 * button, so the first Touch starts from a known state.
 */
using System.Collections.Generic;
using System.Threading;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Keeps the notifications the buttons post.
	/// </summary>
	public class Listener : MonoBehaviour
	{
		/// <summary>
		/// This list is static and so is shared across tests, which is why the ButtonTests
		/// constructor clears it.
		/// </summary>
		public static List<string> Heard = new List<string>();

		private void OnDown(Notification n) { Heard.Add("Down"); }
		private void OnPress(Notification n) { Heard.Add("Press"); }
		private void OnUp(Notification n) { Heard.Add("Up"); }
		/// <summary>
		/// Only the click records the sender, so the expected "Click:Go" also shows that the
		/// notification came from the object named Go.
		/// </summary>
		private void OnClick(Notification n) { Heard.Add("Click:" + n.sender.name); }
		private void OnDoubleClick(Notification n) { Heard.Add("DoubleClick"); }
		private void OnCancel(Notification n) { Heard.Add("Cancel"); }
		private void OnDisabledClick(Notification n) { Heard.Add("DisabledClick"); }
		private void OnFocus(Notification n) { Heard.Add("Focus"); }
		private void OnLostFocus(Notification n) { Heard.Add("LostFocus"); }
	}

	public class ButtonTests : HostTest
	{
		/// <summary>
		/// These are screen points for Host.MousePosition. centre hits the button straight ahead of
		/// the GUI camera and outside misses it.
		/// </summary>
		private static readonly Vector2 centre = new Vector2(960f, 540f);
		private static readonly Vector2 outside = new Vector2(100f, 100f);

		/// <summary>
		/// xUnit creates a new instance for each test, so these resets run before every test and
		/// keep state from earlier tests out.
		/// </summary>
		public ButtonTests()
		{
			Listener.Heard.Clear();
			_Button.SomeButtonUnderScale = null;
		}

		private static ButtonEvent Event(string function)
		{
			return new ButtonEvent { Function = function, EventData = new ButtonEventArgs() };
		}

		/// <summary>
		/// A GUI camera at the origin, the input reader, a listener and a 2 by 1 button 10 ahead.
		/// </summary>
		private static Button NewButton()
		{
			GameObject camera = Object("GUICamera", typeof(Camera));
			camera.tag = "GUICamera";
			Object("Input", typeof(IxlaVelInput));
			Object("Listener", typeof(Listener));
			GameObject go = new GameObject("Go");
			go.transform.position = new Vector3(0f, 0f, 10f);
			// The 2 by 1 scale gives the button its width and height in world units.
			go.transform.localScale = new Vector3(2f, 1f, 1f);
			// The MeshFilter gives the ClickEffect's Mesh somewhere to go; EffectsChange... reads
			// it back.
			go.AddComponent<MeshFilter>();
			Button button = go.AddComponent<Button>();
			button.DownEvent.Add(Event("OnDown"));
			button.PressEvent.Add(Event("OnPress"));
			button.UpEvent.Add(Event("OnUp"));
			button.ClickEvent.Add(Event("OnClick"));
			button.DoubleClick.Add(Event("OnDoubleClick"));
			button.ClickCancelEvent.Add(Event("OnCancel"));
			button.DisableClick.Add(Event("OnDisabledClick"));
			button.GotFocusEvent.Add(Event("OnFocus"));
			button.LostFocusEvent.Add(Event("OnLostFocus"));
			// Running one frame with the mouse outside leaves the button unfocused and unpressed.
			// Without it, the first Touch at centre might not count as entering.
			Host.MousePosition = outside;
			Host.Frame(0.02f);
			return button;
		}

		/// <summary>
		/// Each call sets the position and button state and then runs exactly one frame. A held
		/// value followed by a released one on the next call gives a press and then a release.
		/// </summary>
		private static void Touch(Vector2 position, bool held)
		{
			Host.MousePosition = position;
			Host.MouseButtons[0] = held;
			Host.Frame(0.02f);
		}

		private static void Tap()
		{
			Touch(centre, true);
			Touch(centre, false);
		}

		private static Color Tint(Button button)
		{
			return button.GetComponent<Renderer>().material.GetColor("_Color");
		}

		[Fact]
		public void APressAndReleaseOnTheButtonRaiseItsEvents()
		{
			NewButton();
			Touch(centre, false);
			Touch(outside, false);
			Tap();
			// Hovering gives Focus and moving out gives LostFocus. Tap's two frames then add
			// Focus, Down, Press, Up and Click:Go in that order.
			Assert.Equal(new[] { "Focus", "LostFocus", "Focus", "Down", "Press", "Up", "Click:Go" }, Listener.Heard);
		}

		[Fact]
		public void TwoReleasesWithinHalfASecondMakeADoubleClick()
		{
			NewButton();
			Tap();
			Tap();
			// The host frames add only 0.02 s of game time each, so the test sleeps 600 ms of real
			// time to pass the half second. That puts the third tap outside the double-click
			// window.
			Thread.Sleep(600);
			Tap();
			// The second tap, a few frames after the first, reports DoubleClick in place of a
			// second Click. The third, after the sleep, is a plain Click again.
			Assert.Equal(new[] { "Click:Go", "DoubleClick", "Click:Go" }, Listener.Heard.FindAll(h => h.Contains("Click")));
		}

		[Fact]
		public void LeavingDuringAPressCancelsAndADisabledButtonOnlyReportsItsClick()
		{
			Button button = NewButton();
			Touch(centre, true);
			// Dragging out while held and releasing outside gives Cancel and no Click.
			Touch(outside, true);
			Touch(outside, false);
			Assert.Contains("Cancel", Listener.Heard);
			Assert.DoesNotContain("Click:Go", Listener.Heard);

			Listener.Heard.Clear();
			button.IsDisabled = true;
			Tap();
			// Once disabled, a full tap raises nothing but DisabledClick: no Focus, Down or Up.
			Assert.Equal(new[] { "DisabledClick" }, Listener.Heard);
		}

		[Fact]
		public void EffectsChangeColourTextureMeshAndBorder()
		{
			Button button = NewButton();
			Texture hoverTexture = new Texture();
			Mesh pressedMesh = new Mesh();
			GameObject border = new GameObject("Border");
			button.HoverEffect = new ButtonEffects(new Color(0f, 1f, 0f, 1f)) { Texture = hoverTexture };
			button.ClickEffect = new ButtonEffects(new Color(1f, 0f, 0f, 1f)) { Mesh = pressedMesh };
			button.SelectedEffect = new ButtonEffects(new Color(0f, 0f, 1f, 1f));
			button.DisableEffect = new ButtonEffects(new Color(0.5f, 0.5f, 0.5f, 0.5f));
			Touch(centre, false);
			// Hover applies the green HoverEffect, so red is 0 and the hover texture is set.
			Assert.Equal(0f, Tint(button).r);
			Assert.Same(hoverTexture, button.GetComponent<Renderer>().material.GetTexture("_MainTex"));
			Touch(centre, true);
			// Holding applies the red ClickEffect and swaps in its mesh.
			Assert.Equal(1f, Tint(button).r);
			Assert.Same(pressedMesh, button.GetComponent<MeshFilter>().mesh);

			button.ClickEffect.Border = border;
			border.SetActive(false);
			Touch(centre, false);
			Touch(centre, true);
			Assert.True(border.activeSelf);
			Assert.True(button.IsSelected);
			// After the second press the border is active and the button is selected. Blue is 1,
			// so the selected colour shows while the button is held.
			Assert.Equal(1f, Tint(button).b);
			button.IsDisabled = true;
			// Setting IsDisabled applies the DisableEffect at once, with no frame run.
			Assert.Equal(0.5f, Tint(button).a);
		}

		[Fact]
		public void TheFirstButtonPressedHoldsTheScaleLockUntilRelease()
		{
			Button button = NewButton();
			button.shouldScaleOnPress = true;
			Touch(centre, true);
			Assert.Same(button.gameObject, _Button.SomeButtonUnderScale);
			Touch(centre, false);
			// The lock holds the pressed button's GameObject and clears when it is released.
			Assert.Null(_Button.SomeButtonUnderScale);
		}

		[Fact]
		public void AButtonNotificationSwitchesTheRaceCamera()
		{
			StartRace(RaceType.Trial);
			Button button = NewButton();
			// "SwitchCamera" sends the click into the race scene, where it moves the camera Pivot.
			button.ClickEvent.Add(Event("SwitchCamera"));
			Transform pivot = GameObject.Find("Pivot").transform;
			Tap();
			Assert.Equal(10f, pivot.localPosition.z);
			// The sleep keeps the second tap from being a double click, so it gives a second plain
			// Click. That click moves the pivot from z 10 to about -0.1.
			Thread.Sleep(600);
			Tap();
			Assert.Equal(-0.1f, pivot.localPosition.z, 3);
		}
	}
}
