using UnityEngine;
using System.Collections.Generic;
using System;

namespace IxlaVel.Gaming.Engine
{
	/// <summary>
	/// ChangeButtonUI falls back to this object's Renderer when ReferenceRenderer is unset.
	/// </summary>
	[RequireComponent (typeof(MeshRenderer))]
	public abstract class _Button : MonoBehaviour 
	{
		#region Static Variables
		/// <summary>
		/// Some button under scale.
		/// Work as lock so only one button could be hold at a time.
		/// It has been using for scaling button on press
		/// </summary>
		public static GameObject SomeButtonUnderScale;
		#endregion
		
		#region Private Properties
		/// <summary>
		/// Boolean property for disable availability of button.
		/// </summary>
		/// <value><c>true</c> if is disabled; otherwise, <c>false</c>.</value>
		private bool isDisabled = false;
		/// <summary>
		/// Returns boolean value of availability of the button 
		/// </summary>
		/// <value><c>true</c> if is disabled; otherwise, <c>false</c>.</value>
		public bool IsDisabled
		{
			get { return isDisabled; }
			set
			{
				isDisabled = value;
				// The setter reapplies the disable or regular effect every time it is set, even
				// when the value is unchanged. Re-enabling shows RegularEffect, whatever
				// isSelected is.
				this.SetDisable();
			}
		}
		
		/// <summary>
		/// Boolean property for selection state of button if there are more than one state of a same button i.e. radio or check button.
		/// </summary>
		/// <value><c>true</c> if is selected; otherwise, <c>false</c>.</value>
		private bool isSelected = false;
		/// <summary>
		/// Returns boolean value of wheather button selected.
		/// </summary>
		/// <value><c>true</c> if is selected; otherwise, <c>false</c>.</value>
		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				isSelected = value;
				// Applies the regular or selected effect right away. While disabled nothing is
				// shown until the button is re-enabled.
				this.CheckIsSelcted();
			}
		}
		
		/// <summary>
		/// Boolean property that is true if finger goes down on screen and then move.
		/// It is using window like drag in drop in windows.
		/// if IsClickOnDragSlide is false on any button that will be false on all buttons
		/// </summary>
		private bool isDrag = false;
		
		/// <summary>
		/// Touch position on touching the screen
		/// </summary>
		private Vector2 mouseDownPosition;
		#endregion
		
		#region Public Properties		
		
		/// <summary>
		/// Camera for screen coordinate to world.
		/// </summary>
		public Camera RectCamera;
		/// <summary>
		/// The is click on drag slide.
		/// </summary>
		public bool IsClickOnDragSlide = true;
		/// <summary>
		/// Layer of the button for managing multiple layer.
		/// </summary>
		public List<string> Layer = new List<string>(){"Base"};
		/// <summary>
		/// Touch buffer.
		/// </summary>
		public Rect TouchBuffer = new Rect(0,0,0,0);
		/// <summary>
		/// Serializable of events which could be assign from inspector.
		/// </summary>
		#region Event Containers
		public List<ButtonEvent> DownEvent;
		public List<ButtonEvent> PressEvent;
		public List<ButtonEvent> UpEvent;
		public List<ButtonEvent> ClickCancelEvent;
		public List<ButtonEvent> ClickEvent;
		public List<ButtonEvent> DisableClick;
		public List<ButtonEvent> DoubleClick;
		public List<ButtonEvent> GotFocusEvent;
		public List<ButtonEvent> LostFocusEvent;
		#endregion
		/// <summary>
		/// The is settings button.
		/// </summary>
		public bool isSettingsButton = false;
		#region Mesh and textures
		public Renderer ReferenceRenderer;
		#endregion
		/// <summary>
		/// The should scale on press.
		/// </summary>
		public bool shouldScaleOnPress = false;
		/// <summary>
		/// The scale target.
		/// </summary>
		public Transform scaleTarget;
		/// <summary>
		/// The initial scale.
		/// </summary>
		private Vector3 initialScale;
		/// <summary>
		/// The target scale.
		/// </summary>
		private Vector3 targetScale;
		/// <summary>
		/// The regular effect of the button.
		/// </summary>
		public ButtonEffects RegularEffect;
		/// <summary>
		/// The click effect of the button.
		/// </summary>
		public ButtonEffects ClickEffect;
		/// <summary>
		/// The hover effect of the button.
		/// </summary>
		public ButtonEffects HoverEffect;
		/// <summary>
		/// The disable effect of the button.
		/// </summary>
		public ButtonEffects DisableEffect = new ButtonEffects(true);
		/// <summary>
		/// The selected effect of the button.
		/// </summary>
		public ButtonEffects SelectedEffect;
		/// <summary>
		/// The selected hover effect of the button.
		/// </summary>
		public ButtonEffects SelectedHoverEffect;
		#endregion
		
		#region Private Members
		/// <summary>
		/// The text mesh container to find out the availability of text mesth on the button.
		/// </summary>
		TextMesh chkTextMesh;
		/// <summary>
		/// The mesh filter.
		/// </summary>
		private MeshFilter meshFilter;
		/// <summary>
		/// The rectangle button.
		/// </summary>
		private Rect rectButton;
		/// <summary>
		/// The is mouse in.
		/// </summary>
		private bool isMouseIn;
		/// <summary>
		/// The is click starts.
		/// </summary>
		private bool isClickStarts;
		
		/// <summary>
		/// The click time.
		/// </summary>
		private DateTime clickTime;
		/// <summary>
		/// The last time when button has clicked.
		/// </summary>
		private DateTime lastClickTime;
		#endregion
		
		#region Unity Calling Methods
		/// <summary>
		/// Besser call. 
		/// </summary>
		void Awake()
		{
			//set default configrations
			if (RectCamera == null)
			{
				// FindWithTag returns null when no object carries the GUICamera tag, so this line
				// then throws.
				RectCamera = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
			}
		}
		
		/// <summary>
		/// start
		/// </summary>
		void Start () 
		{
			if(scaleTarget == null)
			{
				scaleTarget = transform;
			}
			initialScale = scaleTarget.localScale;
			// targetScale is 90% of the starting scale; for example a scale of 2 gives 1.8.
			targetScale =  initialScale * 0.9f; // set targert scale to 90% up
			
			//set button recct to particular time interval
			this.InvokeRepeating("DrawRect", 0, 0.05f);
		}
		
		/// <summary>
		/// default update
		/// </summary>
		void Update () 
		{
			// Invoke repeats run on scaled time and stop while timeScale is 0. The rect is
			// refreshed every frame instead, so taps still hit while paused.
			if (Time.timeScale == 0)
			{
				this.DrawRect();
			}
			
			//check if touch down on screen
			if (_IxlaVelInput.IsTouchDown) { this.mouseDownPosition = _IxlaVelInput.TouchDown; }
			
			//assume button is draggable if finger is drag on slide
			if (_IxlaVelInput.IsTouchUp && !this.IsClickOnDragSlide)
			{
				//if the finger is dragged then the assume false
				if (Mathf.Abs(this.mouseDownPosition.x - _IxlaVelInput.TouchUp.x) >= (Screen.width * 0.025f)
					|| Mathf.Abs(this.mouseDownPosition.y - _IxlaVelInput.TouchUp.y) >= (Screen.width * 0.025f))
				{
					// A drag is a move of at least 2.5% of screen width on either axis; for
					// example 48 px on a 1920 px wide screen. The vertical test also uses width.
					// This is only evaluated on touch-up when IsClickOnDragSlide is false;
					// otherwise isDrag keeps its last value.
					this.isDrag = true;
				}
				else
				{
					this.isDrag = false;
				}
			}
			
			//check if button is in the state of hover
			if (this.rectButton.Contains(_IxlaVelInput.MousePosition) && this.isMouseIn == false)
			{
				//if button is not disable then it shoudl call 
				if (!this.isDisabled)
				{
					//call start events if in the states of hover events
					this.ExecuteEvents(this.GotFocusEvent);
					
					//according to click state the call events
					if (!this.isSelected)
					{
						this.ChangeButtonUI(this.HoverEffect);
					}
					else
					{
						this.ChangeButtonUI(this.SelectedHoverEffect);
					}
				}
				// isMouseIn is set even for a disabled button, so this hover branch runs once per
				// entry, not every frame.
				this.isMouseIn = true;
			}
			
			if (this.rectButton.Contains(_IxlaVelInput.TouchDown))
			{
				if (!this.isDisabled)
				{
					//Execute Down event
					if (!this.isClickStarts)
					{
						//Execute Down event
						this.ExecuteEvents(this.DownEvent);
						this.ChangeButtonUI(this.ClickEffect);
					}
				}
				
				if (!this.isClickStarts)
				{
					// A press that began inside is recorded even when the button is disabled, so
					// its release can raise DisableClick.
					this.isClickStarts = true;
				}
			}
			//check if the pressing events
			if (this.rectButton.Contains(_IxlaVelInput.TouchPressed))
			{
				if (!this.isDisabled)
				{
					this.ExecuteEvents(this.PressEvent);
				}
			}
			//check if the mouse up
			if (this.rectButton.Contains(_IxlaVelInput.TouchUp))
			{
				if (!this.isDisabled)
				{
					this.ExecuteEvents(this.UpEvent);
				}
				// A click needs both the press and the release inside the rect. A release inside
				// without an earlier press inside raises only UpEvent.
				if (this.isClickStarts)
				{
					//ESTABLISH THE DOUBLE CLICK CONDITIONS
					this.clickTime = DateTime.Now;
					// When IsClickOnDragSlide is true, drags still count as clicks. When it is
					// false, a move past the drag threshold suppresses the click.
					if ((!this.IsClickOnDragSlide && !this.isDrag)
						|| (this.IsClickOnDragSlide))
					{
						if (!this.isDisabled)
						{
							// Two releases no more than 0.5 s apart make a double click, and the
							// second raises only DoubleClick; for example releases at 10.0 s and
							// 10.4 s. lastClickTime starts at DateTime.MinValue, so the first
							// release is always a single click.
							if ((this.clickTime - this.lastClickTime).TotalSeconds <= 0.5)
							{
								//DoubleClick
								this.ExecuteEvents(this.DoubleClick);
							}
							else
							{
								//Single Click
								this.ExecuteEvents(this.ClickEvent);
							}
						}
						else
						{
							this.ExecuteEvents(this.DisableClick);
						}
					}
					// This is updated for drags and disabled clicks too, so those also open the
					// double-click window.
					this.lastClickTime = this.clickTime;
					
					//if click end for effect on selection state
					if (!this.isDisabled)
					{
						this.CheckIsSelcted();
						this.isMouseIn = false;
					}
					else
					{
						this.ChangeButtonUI(this.DisableEffect);
						this.isMouseIn = false;
					}
				}
				// Cleared on every release inside, so the exit check below does not raise
				// ClickCancel for it.
				this.isClickStarts = false;
			}
			//if the pointer left the button it calls previous state of button UI
			if (!this.rectButton.Contains(_IxlaVelInput.MousePosition))
			{
				
				// A disabled button keeps isMouseIn set after the pointer leaves. Once it is
				// enabled again, this branch runs and raises LostFocus.
				if (!this.isDisabled)
				{
					//Return to Previous state
					if (this.isMouseIn)
					{
						//if button is in selected state then select effect is called
						if (!this.isSelected)
						{
							this.ChangeButtonUI(this.RegularEffect);
						}
						else
						{
							this.ChangeButtonUI(this.SelectedEffect);
						}
						this.isMouseIn = false;
						//call lost focus event if the mouse is no more hover
						this.ExecuteEvents(this.LostFocusEvent);
						this.CheckIsSelcted();
					}
				}
				// Leaving the rect during a press cancels it. The press state is cleared even when
				// disabled, but ClickCancel is raised only when enabled.
				if (this.isClickStarts)
				{
					this.isClickStarts = false;
					//call click cancel event
					if (!this.isDisabled)
					{
						this.ExecuteEvents(this.ClickCancelEvent);
					}
				}
			}
			
			#region Click Back Effect
			//set click border effect to false to give effect of click on the button
			if (this.isSettingsButton && _IxlaVelInput.IsTouchUp)
			{
				// Any touch-up anywhere on screen hides the hover border of a settings button.
				// HoverEffect.Border must then be non-null.
				this.HoverEffect.Border.SetActive(false);
			}
			else if (_IxlaVelInput.IsTouchUp && (this.SelectedEffect.IsEffect && this.SelectedEffect.Border != null))
			{
				// Hides the selected border on any touch-up, not only a release on this button.
				this.SelectedEffect.Border.SetActive(false);
			}
			#endregion
			
			#region Scale Release
			//check of scale is on release
			if (shouldScaleOnPress && _IxlaVelInput.IsTouchUp)
			{
				// Releases the scale lock on any touch-up, because the UpEvent path runs only for
				// releases inside the rect.
				this.ScaleUp();
			}
			#endregion
		}
		/// <summary>
		/// called when this object is visible in scene
		/// </summary>
		void OnBecameVisible()
		{
			// This repeat runs alongside the 0.05 s repeat started in Start. CancelInvoke in
			// OnBecameInvisible stops both.
			this.DrawRect();
			//upate regulary
			this.InvokeRepeating("DrawRect", 0, 0.2f);
		}
		
		/// <summary>
		/// called when this object is not visible in scene
		/// </summary>
		void OnBecameInvisible()
		{
			//cancel updationg regurarly
			this.CancelInvoke("DrawRect");
			
			//set rect position outside the touchable area
			this.rectButton = new Rect(int.MinValue, int.MinValue, int.MinValue, int.MinValue);
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// setting disable state to the button.
		/// </summary>
		private void SetDisable()
		{
			if (this.isDisabled)
			{
				this.ChangeButtonUI(this.DisableEffect);
			}
			else
			{
				this.ChangeButtonUI(this.RegularEffect);
			}
		}
		
		/// <summary>
		/// checking state of selection of button
		/// </summary>
		private void CheckIsSelcted()
		{
			// While disabled, the disable look is kept and selection changes are not drawn.
			if (this.isDisabled)
			{
				return;
			}
			if (!this.isSelected)
			{
				this.ChangeButtonUI(this.RegularEffect);
			}
			else
			{
				this.ChangeButtonUI(this.SelectedEffect);
			}
		}
		
		/// <summary>
		/// lets update the rectangle according to position of object
		/// </summary>
		private void DrawRect()
		{
			// Hit testing uses this cached rect, so a moving button is only as accurate as the
			// last refresh.
			this.rectButton = GameEngine.GetBoundingRect(transform, this.RectCamera, TouchBuffer);
		}
		#endregion
		
		#region ExecuteEvent
		/// <summary>
		/// Executes the events.
		/// </summary>
		/// <param name='events'>
		/// Events.
		/// </param>
		private void ExecuteEvents(List<ButtonEvent> events)
		{
			//if button is scalling then directly call scaling event
			if (shouldScaleOnPress)
			{
				// This compares list references. The scale lock is taken or released before the
				// events are posted.
				if (events == PressEvent)
				{
					//call scaling on press
					ScaleDown();
				}
				else
				if (events == UpEvent)
				{
					//call descaling on touch up
					ScaleUp();
				}
			}
	
			// The list must be non-null.
			foreach (ButtonEvent evnt in events)
			{
				//set all default data for event
				evnt.EventData.Container = this.gameObject;
				evnt.EventData.Sender = this;
				NotificationCentre.PostNotification(new Notification(this, evnt.Function, evnt.EventData));
			}
		}
		#endregion
		
		#region Button Effect
		/// <summary>
		/// change button display according to effect
		/// </summary>
		/// <param name='effect'>
		/// Button effect.
		/// </param>
		private void ChangeButtonUI(ButtonEffects effect)
		{
			//in a case of child particle effect, make sure the button on the main gameobject.
			if(this.ReferenceRenderer == null)
			{
				this.ReferenceRenderer = this.gameObject.GetComponent<Renderer>();
			}
			//Work on button effects
			if (effect.IsEffect)
			{
				//check if the object had effcet
				this.chkTextMesh = this.gameObject.GetComponent<TextMesh>();
				// Renderer.material gives this renderer its own material instance, so other
				// buttons sharing the material are unaffected.
				this.ReferenceRenderer.material.SetColor("_Color", effect.Color);
				if(effect.Texture != null)
				{
					// With no texture in the effect, the current texture is kept.
					this.ReferenceRenderer.material.SetTexture("_MainTex", effect.Texture);
				}
				if (this.chkTextMesh == null && effect.Mesh != null)
				{
					this.meshFilter = this.gameObject.GetComponent<MeshFilter>();
					if(this.meshFilter != null)
					{
						this.meshFilter.mesh = effect.Mesh;
					}
				}
				
				if (effect.Border != null)
				{
					if (this.isSettingsButton)
					{
						// Comparison is by reference. A settings button shows its border only for
						// the click and hover effects and hides it for all others.
						effect.Border.SetActive((effect == this.ClickEffect || effect == HoverEffect));
					}
					else
					{
						// Other buttons touch the border only for ClickEffect. Setting IsSelected
						// re-enters this method with SelectedEffect, so a press ends up showing
						// SelectedEffect's colour. No loop occurs unless SelectedEffect is the
						// same instance as ClickEffect.
						if (effect == this.ClickEffect)
						{
							effect.Border.SetActive(effect == this.ClickEffect);
							this.IsSelected = true;
						}
					}
				}
			}
			else
			{
				// With IsEffect false, only the border is hidden; colour, texture and mesh stay as
				// they are.
				if (effect.Border != null)
				{
					effect.Border.SetActive(false);
				}
			}
		}
		#endregion
		
		#region Scale Methods
		/// <summary>
		/// releases the scale lock if it is held by this button
		/// </summary>
		private void ScaleUp()
		{
			// Only the button holding the lock may release it.
			if (SomeButtonUnderScale != this.gameObject)
			{
				//if SomeButtonUnderScale not equal to this object then return.
				return;
			}
			
			SomeButtonUnderScale = null; //unlock.
		}
		
		/// <summary>
		/// takes the scale lock for this button if no other button holds it
		/// </summary>
		private void ScaleDown() 
		{
			// The first button pressed holds the lock; presses on other buttons do nothing until
			// it is released.
			if (SomeButtonUnderScale != null)
			{
				return;
			}
			
			SomeButtonUnderScale = this.gameObject;
		}
		#endregion
	}
	
	#region Button Classess
	/// <summary>
	/// holding button class
	/// </summary>
	[Serializable]
	public class ButtonEvent
	{
		/// <summary>
		/// true if sound has been selected aginst the event
		/// </summary>
		public bool IsSound = false;
		/// <summary>
		/// name of the function will be calling at the time button has been selected from active notification system
		/// </summary>
		public string Function = string.Empty;
		/// <summary>
		/// The S F x_ clip no.
		/// </summary>
		public int SFXClipNo = -1;
		/// <summary>
		/// data provider for the event method, which passes the initial data and components which we can required for
		/// </summary>
		public ButtonEventArgs EventData;
	}
	
	/// <summary>
	/// default class for button arguments or componets for data sharing
	/// </summary>
	[Serializable]
	public class ButtonEventArgs
	{
		/// <summary>
		/// any string data with delimiter could be define in serializable field
		/// </summary>
		public string Data;
		/// <summary>
		/// in the case of partical references from controller or "this" keyword could cause in serailzing
		/// event while movinig from one scene to another scene
		/// This extra reference is handler's to overcome any of such missing data or delinking
		/// </summary>
		public GameObject ExtraGameObject;
		/// <summary>
		/// Container for resources. It works same on runtime.
		/// </summary>
		[HideInInspector]
		public Component Sender;
		/// <summary>
		/// Container for the gameObject on which this is attached. It works same on runtime.
		/// </summary>
		[HideInInspector]
		public GameObject Container;
		/// <summary>
		/// Initializes a new instance of the <see cref="IxlaVel.Gaming.Engine.ButtonEventArgs"/> class.
		/// </summary>
		public ButtonEventArgs() : this(null, string.Empty, null) {}
		/// <summary>
		/// Initializes a new instance of the <see cref="IxlaVel.Gaming.Engine.ButtonEventArgs"/> class.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='data'>
		/// Data.
		/// </param>
		/// <param name='container'>
		/// Container.
		/// </param>
		public ButtonEventArgs(Component sender, string data, GameObject container)
		{
			// The parameterless constructor leaves Sender and Container null and Data empty.
			Sender = sender;
			Data = data;
			Container = container;
		}
	}
	
	/// <summary>
	/// button effects management class for apply texture, color, mesh to UI.
	/// </summary>
	[Serializable]
	public class ButtonEffects
	{
		/// <summary>
		/// True if Effect reqires
		/// </summary>
		public bool IsEffect = false;
		/// <summary>
		/// Mesh to be used in UI
		/// </summary>
		public Mesh Mesh = null;
		/// <summary>
		/// Texture to be used in UI
		/// </summary>
		public Texture Texture = null;
		/// <summary>
		/// Color to assign as tinting color in UI
		/// </summary>
		public Color Color;
		/// <summary>
		/// Whether object is disbale or not
		/// </summary>
		private bool isDisable = false;
		/// <summary>
		/// Border Game Object
		/// </summary>
		public GameObject Border;
		/// <summary>
		/// Initializes a new instance of the <see cref="IxlaVel.Gaming.Engine.ButtonEffects"/> class.
		/// </summary>
		public ButtonEffects() : this (false){}
		/// <summary>
		/// Initializes a new instance of the <see cref="IxlaVel.Gaming.Engine.ButtonEffects"/> class.
		/// </summary>
		/// <param name='disable'>
		/// Is disable button.
		/// </param>
		public ButtonEffects(bool disable)
		{
			// IsEffect stays false, so ChangeButtonUI ignores this colour and only hides the
			// border until IsEffect is switched on in the inspector. This also applies to the
			// default DisableEffect.
			IsEffect = false;
			this.isDisable = disable;
			//if the button is disable then dimming the button
			if (!this.isDisable)
			{
				// An enabled effect gets opaque white; a disabled one gets mid grey at half alpha.
				this.Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			else
			{
				//Dimming the button for 50% transparency or selective color tinting (RGB) 50% only.
				this.Color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			}
		}
		
		/// <summary>
		/// effect with the given tint color
		/// </summary>
		public ButtonEffects(Color mainColor)
		{
			this.isDisable = false;
			// The only constructor that turns the effect on.
			this.IsEffect = true;
			this.Color = mainColor;
		}
	}
	
	/// <summary>
	/// button effects management class for holding apply texture, color, mesh to UI.
	/// </summary>
	[Serializable]
	public class ButtonChildEffect : ButtonEffects
	{
		/// <summary>
		/// The associate child. In case of child object button with particle system effect as prefab.
		/// </summary>
		public GameObject Child;
		/// <summary>
		/// defuat constructor holds the object which is sirealizable for structural clasess
		/// </summary>
		public ButtonChildEffect() : base(false){}
		
		/// <summary>
		/// disabled button constructor holds the object which is sirealizable for structural clasess
		/// </summary>
		public ButtonChildEffect(bool disable) : base(disable) {}
		
		/// <summary>
		/// defining target color by constructor
		/// </summary>
		public ButtonChildEffect(Color mainColor) : base(mainColor) {}
	}
	
	/// <summary>
	/// control sensevity class.
	/// </summary>
	[Serializable]
	public class ControlSensevity
	{
		/// <summary>
		/// The tilt sensevity.
		/// </summary>
		public float TiltSensevity = 1;
		/// <summary>
		/// The joystick sensevity.
		/// </summary>
		public float JoystickSensevity = 1;
		/// <summary>
		/// The padel sensevity.
		/// </summary>
		public float PadelSensevity = 1;
		/// <summary>
		/// The keyboard sensevity.
		/// </summary>
		public float KeyboardSensevity =1;
		/// <summary>
		/// Initializes a new instance of the <see cref="IxlaVel.Gaming.Engine.ControlSensevity"/> class.
		/// </summary>
		public ControlSensevity()
		{
			// Every sensitivity starts at 1.
			SetDefault();
		}
		
		/// <summary>
		/// Sets the default all sensevity to one value.
		/// </summary>
		public void SetDefault()
		{
			this.TiltSensevity = 1f;
			this.JoystickSensevity = 1f;
			this.PadelSensevity = 1f;
			this.KeyboardSensevity = 1f;
		}
	}
	
	#region Configure Keyboard Control
	/// <summary>
	/// keyboard controls class for configure controller.
	/// </summary>
	[System.Serializable]
	public class KeyboardControls
	{
		/// <summary>
		/// The secondary jump.
		/// </summary>
		private KeyCode secondaryJump;
		
		#region Keys
		/// <summary>
		/// Primary and Secondary axis control, two controllers are primaryAxis, secondaryAxis and primary axis 'FIRE'
		/// Basically primary is first player and secondary is second player
		/// Axis controls are UP, DOWN, LEFT and RIGHT type the duration its pressed varies movements and goes from 0 to 1
		/// </summary>
		private KeyCode primaryAxisUP = KeyCode.UpArrow;
		private KeyCode primaryAxisDown = KeyCode.DownArrow;
		private KeyCode primaryAxisRight = KeyCode.RightArrow;
		private KeyCode primaryAxisLeft = KeyCode.LeftArrow;
		
		private KeyCode secondaryAxisUP = KeyCode.W;
		private KeyCode secondaryAxisDown = KeyCode.S;
		private KeyCode secondaryAxisRight = KeyCode.D;
		private KeyCode secondaryAxisLeft = KeyCode.A;
		
		private KeyCode primaryFire1 = KeyCode.LeftControl;
		private KeyCode primaryFire2 = KeyCode.LeftAlt;
		private KeyCode primaryFire3 = KeyCode.LeftShift;
		
		private KeyCode secondaryFire1 = KeyCode.Mouse0;
		private KeyCode secondaryFire2 = KeyCode.Mouse1;
		private KeyCode secondaryFire3 = KeyCode.Mouse2;
		
		private KeyCode primaryJump = KeyCode.Space;
		#endregion
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public KeyboardControls()
		{
			// SetDefault overrides the field initializers, so the secondary fire keys start as
			// None rather than mouse buttons.
			SetDefault();
		}
		
		/// <summary>
		/// Gets or sets the primary axis UP.
		/// </summary>
		/// <value>
		/// The primary axis UP.
		/// </value>
		public KeyCode PrimaryAxisUP
		{
			get { return this.primaryAxisUP; }
			set { this.primaryAxisUP = value; }	
		}
		
		/// <summary>
		/// Gets or sets the primary axis down.
		/// </summary>
		/// <value>
		/// The primary axis down.
		/// </value>
		public KeyCode PrimaryAxisDown
		{
			get { return this.primaryAxisDown; }
			set { this.primaryAxisDown = value; }	
		}
		
		/// <summary>
		/// Gets or sets the primary axis right.
		/// </summary>
		/// <value>
		/// The primary axis right.
		/// </value>
		public KeyCode PrimaryAxisRight
		{
			get { return this.primaryAxisRight; }
			set { this.primaryAxisRight = value; }	
		}
		
		/// <summary>
		/// Gets or sets the primary axis left.
		/// </summary>
		/// <value>
		/// The primary axis left.
		/// </value>
		public KeyCode PrimaryAxisLeft
		{
			get { return this.primaryAxisLeft; }
			set { this.primaryAxisLeft = value; }	
		}
		
		#region ××××××××××××××××××××××××××× Secondary ×××××××××××××××××××××××××××
		
		/// <summary>
		/// Gets or sets the secondary axis UP.
		/// </summary>
		/// <value>
		/// The secondary axis UP.
		/// </value>
		public KeyCode SecondaryAxisUP
		{
			get { return this.secondaryAxisUP; }
			set { this.secondaryAxisUP = value; }	
		}
		
		/// <summary>
		/// Gets or sets the secondary axis down.
		/// </summary>
		/// <value>
		/// The secondary axis down.
		/// </value>
		public KeyCode SecondaryAxisDown
		{
			get { return this.secondaryAxisDown; }
			set { this.secondaryAxisDown = value; }	
		}
		
		/// <summary>
		/// Gets or sets the secondary axis right.
		/// </summary>
		/// <value>
		/// The secondary axis right.
		/// </value>
		public KeyCode SecondaryAxisRight
		{
			get { return this.secondaryAxisRight; }
			set { this.secondaryAxisRight = value; }	
		}
		
		/// <summary>
		/// Gets or sets the secondary axis left.
		/// </summary>
		/// <value>
		/// The secondary axis left.
		/// </value>
		public KeyCode SecondaryAxisLeft
		{
			get { return this.secondaryAxisLeft; }
			set { this.secondaryAxisLeft = value; }	
		}
		
		#endregion
		
		/// <summary>
		/// Primary and Secondary fire1, theroticaly we can attach 3 controller to single axis, for mouse is primary and secoundary.
		/// </summary>
		/// <value>
		/// The primary fire1.
		/// </value>
		public KeyCode PrimaryFire1
		{
			get { return this.primaryFire1; }
			set { this.primaryFire1 = value; }	
		}
		/// <summary>
		/// Gets or sets the primary fire2.
		/// </summary>
		/// <value>
		/// The primary fire2.
		/// </value>
		public KeyCode PrimaryFire2
		{
			get { return this.primaryFire2; }
			set { this.primaryFire2 = value; }	
		}
		/// <summary>
		/// Gets or sets the primary fire3.
		/// </summary>
		/// <value>
		/// The primary fire3.
		/// </value>
		public KeyCode PrimaryFire3
		{
			get { return this.primaryFire3; }
			set { this.primaryFire3 = value; }	
		}
		
		/// <summary>
		/// Secondary axis control, two controllers primaryAxis, secondaryAxis and primary axis 'FIRE'
		/// Basically primary is first player and secondary is second player
		/// </summary>
		/// <value>
		/// The secondary fire1.
		/// </value>
		public KeyCode SecondaryFire1
		{
			get { return this.secondaryFire1; }
			set { this.secondaryFire1 = value; }	
		}
		
		/// <summary>
		/// Gets or sets the secondary fire2.
		/// </summary>
		/// <value>
		/// The secondary fire2.
		/// </value>
		public KeyCode SecondaryFire2
		{
			get { return this.secondaryFire2; }
			set { this.secondaryFire2 = value; }	
		}
		/// <summary>
		/// Gets or sets the secondary fire3.
		/// </summary>
		/// <value>
		/// The secondary fire3.
		/// </value>
		public KeyCode SecondaryFire3
		{
			get { return this.secondaryFire3; }
			set { this.secondaryFire3 = value; }	
		}
		
		/// <summary>
		/// Gets or sets the primary jump.
		/// </summary>
		/// <value>
		/// The primary jump.
		/// </value>
		public KeyCode PrimaryJump
		{
			get { return this.primaryJump; }
			set { this.primaryJump = value; }	
		}
		
		/// <summary>
		/// Gets or sets the secondary jump.
		/// </summary>
		/// <value>
		/// The secondary jump.
		/// </value>
		public KeyCode SecondaryJump
		{
			get { return this.secondaryJump; }
			set { this.secondaryJump = value; }	
		}
		
		/// <summary>
		/// Sets the default.
		/// </summary>
		public void SetDefault()
		{
			//Default Controllers
			primaryAxisUP = KeyCode.UpArrow;
			primaryAxisDown = KeyCode.DownArrow;
			primaryAxisRight = KeyCode.RightArrow;
			primaryAxisLeft = KeyCode.LeftArrow;
			
			//Seconday 
			secondaryAxisUP = KeyCode.W;
			secondaryAxisDown = KeyCode.S;
			secondaryAxisRight = KeyCode.D;
			secondaryAxisLeft = KeyCode.A;
			
			//Primary
			primaryFire1 = KeyCode.LeftControl;
			primaryFire2 = KeyCode.LeftAlt;
			// Goes through the property setter, which has the same effect as a field assignment.
			PrimaryFire3 = KeyCode.LeftShift;
			primaryJump = KeyCode.Space;
			
			//Secondary
			secondaryFire1 = KeyCode.None;
			secondaryFire2 = KeyCode.None;
			secondaryFire3 = KeyCode.None;
			secondaryJump = KeyCode.None;
		}
	}
	#endregion
	#endregion
}
