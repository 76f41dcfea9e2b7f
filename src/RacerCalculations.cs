using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Diagnostics;
using System.Collections;


public class RacerCalculations : MonoBehaviour
{

	public int CurrentLap;
	private Vector3 target;
	public bool IsAI;
	public bool IsAlternatePath;
	private float DistanceBetweenTwoWaypoints;
	private PlayerCalculations playerCalculations;
	private bool IsWrongDirection;
	private GameObject Player;
	private CarController car;
	private TextMesh LapTime;
	private TextMesh BestLapTime;
	private TextMesh CurrentLaptext;
	private TextMesh PositionText;
	private string registeredName;
	private Animations anims;
	private GameObject UTurnIndicator;
	private Collider[] bodyColliders;
	private Renderer[] kartTex;
	private WheelCollider[] wheels;

	/// <summary>
	/// The initial waypoint index on each lap reset.
	/// </summary>
	public int currentWaypoint = 2;
	/// <summary>
	/// Always the current waypoint when traveling on the track. Unlike the <c>currentWaypoint</c>, the waypoint index of this variable gets altered when player goes back on the track.
	/// </summary>
	public int currentWaypointForPosition = 2;
	private int wrongDirWayPnt = 5;

	private Stopwatch stopWatch = new Stopwatch();
	private Stopwatch stopWatchBestTime = new Stopwatch();
	
	private TimeSpan tsTotalTime = new TimeSpan();
	private TimeSpan tsCurrentLapTime = new TimeSpan();
	private TimeSpan tsBesttLapTime = TimeSpan.Zero;

	private bool[] CheckPoints = new bool[3];
	private int[] CheckPointWaypoints = new int[3];

	public float OriginalTorque;
	public float OriginalSpeed;
	private bool IsInitialized;
	private bool isResetKart;
	private float ResetTimeThreshold = 3.0f;
	private float resetTimer;
	private bool isResetting;
	private float InAirTimer;
	private float worngDirectionThreshold = 1.5f;
	private bool isPathChange, isLeft, isRight;

	private float lastPathChange;
	private int RacePosition;
    private int PathSelect = 1;    //0: forced right, 1: normal bike  2:  forced left
    private bool IsResetMyKart = false;    
    private float timeReset;
    private int oldRacePos = 6;
    private int falseLap;
    public PlayerData BikeData = new PlayerData();
	private int cp;	// we reset checkpoint to 0 after each lap completion
	private int prevWayPoint; // previous waypoint number so that we can detect ongoing traveling direction, i.e. we create wrong lap detection.
	private string laptext = string.Empty;
	public float AIDistance = 10.0f;
	public float AIPickUp = 10.0f;


	/// <summary>
	/// Must run before the other members act. IsInitialized is set last.
	/// </summary>
	public void Initialize ()
	{
		// Checkpoint 2 starts set so that the first start-line crossing counts, moving CurrentLap
		// from 0 to 1.
		CheckPoints[0] = false;
		CheckPoints[1] = false;
		CheckPoints[2] = true;
		CheckPointWaypoints = new int[3];

		anims 		 = gameObject.GetComponent<CarUserControl>().animations;
		LapTime 	 = GameObject.Find("LapTime").GetComponent<TextMesh>();
		BestLapTime  = GameObject.Find("BestLapTime").GetComponent<TextMesh>();
		PositionText = GameObject.Find("Position").GetComponent<TextMesh>();
		CurrentLaptext = GameObject.Find ("Lap").GetComponent<TextMesh> ();
		UTurnIndicator = GameObject.Find("UTurnIndicator");
		Player		 = transform.Find("Player").gameObject;
		wheels		 = GetComponentsInChildren<WheelCollider>();		

		playerCalculations = GameObject.Find ("PlayerCalculationObj").GetComponent<PlayerCalculations>();

		if(gameObject.tag.Contains("AI")) 
		{
			// Speed management runs every 0.1 s, starting 5 s after Initialize.
			IsAI = true;
			//call AI speed management to play racing
			InvokeRepeating("AISpeedManagement", 5, 0.1f); // repeat every 0.1 seconds
		}
		
		if(!IsAI) 
		{
			PositionText.text 	 = PlayerCalculations.PlayerCount + "/" + PlayerCalculations.PlayerCount;
			UpdateLapDisplay();
		}

		car = gameObject.GetComponent<CarController>();

		// Checkpoints sit at the quarter points of the waypoint list, read from the waypoint
		// names, so names must parse as integers. With 40 waypoints they are 10, 20 and 30.
		CheckPointWaypoints[0] = int.Parse (PlayerCalculations.waypoints[PlayerCalculations.waypoints.Count / 4].name);
		CheckPointWaypoints[1] = int.Parse (PlayerCalculations.waypoints[PlayerCalculations.waypoints.Count / 4 * 2].name);
		CheckPointWaypoints[2] = int.Parse (PlayerCalculations.waypoints[PlayerCalculations.waypoints.Count / 4 * 3].name);

        if (IsAI)
        {
            // The AI caps are lowered before the baseline below is captured, so OriginalTorque and
            // OriginalSpeed hold the reduced values that AISpeedManagement returns to.
            car.SetMaxTorque(car.GetMaxTorque() * 0.8f);
            car.SetMaxSpeed(car.GetMaxSpeed() * 0.75f);
        }

	
		 OriginalTorque = car.GetMaxTorque();
		 OriginalSpeed  = car.GetMaxSpeed();

        
        
        Vector3 relativePos = PlayerCalculations.waypoints[1].position - PlayerCalculations.waypoints[0].position;
        
        DistanceBetweenTwoWaypoints = relativePos.magnitude;

        // AI raycasts find rivals by a collider named "Collider" whose parent name differs from
        // their own.
        transform.Find ("Collider").tag = gameObject.tag;
       

        if (IsAI) 
		{
			
			Player.GetComponent<Animation>().CrossFade(anims.Still.name, 0.5f);
		}
		
		if (!IsAI) 
		{
			PositionText.text 	 = PlayerCalculations.PlayerCount + "/" + PlayerCalculations.PlayerCount;
			UpdateLapDisplay();
		}

		bodyColliders = gameObject.GetComponentsInChildren<Collider>();
		kartTex = gameObject.GetComponentsInChildren<Renderer>();
		IsInitialized = true;
	}

	private void ActivateReadyGo()
	{
        registeredName =  IsAI == true ? playerCalculations.GetAIName() : "Player";

		StartStopWatches();
	}

	private void StartStopWatches()
	{
		// This does nothing if the countdown has not yet set IsReadyGo.
		if( true == PlayerCalculations.IsReadyGo )
		{
			stopWatch.Start();
			stopWatchBestTime.Start();
		}
	}

	private void Update()
	{
        if (IsInitialized == false)
            return;


        if ( null == car)
			car = gameObject.GetComponent<CarController>();

        if (true == PlayerCalculations.IsRaceFinished)	// when one racer finishes all the laps, all racer will stop watch.
		{
			stopWatch.Stop();
			stopWatchBestTime.Stop();
		}

        if (true == PlayerCalculations.IsReadyGo)
        {
            // Resetting racer's postion if speed has been really slow over a certain amount of time OR wrong direction by setting the "isResetKart" to TRUE.

            if (true == isResetKart)
            {
                if (resetTimer < ResetTimeThreshold)
                {
                    resetTimer += Time.deltaTime;
                }
                else
                {
                    resetTimer = 0;
                    isResetKart = false;
                    ResetKart();
                }
            }
            else
            {
                resetTimer = 0;
            }
        }
        else
            return;

		if(true == PlayerCalculations.IsReadyGo)
		{
			isResetKart = false;
			if(false == IsAI)
                {                
                    if(car.CurrentSpeed < 1.0f && false == IsWrongDirection)
                    {
					        isResetKart = true;
                    }
			}
			else
			{
				if(gameObject.GetComponent<Rigidbody>().velocity.magnitude < 1.0f && false == IsWrongDirection)
					isResetKart = true;
			}

			// Wrong-way driving, or a stop, keeps the reset pending. Any frame with neither leaves
			// the flag cleared, and the 3 second count above restarts.
			if(IsWrongDirection)
			{
				isResetKart = true;
			}
		}

		// The lap time comes from stopWatchBestTime, which restarts at each counted lap.
		tsTotalTime 	 = TimeSpan.FromMilliseconds(stopWatch.Elapsed.TotalMilliseconds);
		tsCurrentLapTime = TimeSpan.FromMilliseconds(stopWatchBestTime.Elapsed.TotalMilliseconds);
	

		if (IsAI) 
		{
            if (true == PlayerCalculations.IsReadyGo)
            {
                NavigateTowardsWaypoint();
                AIIntelligence();
            }
		}
		else 
		{
			PlayerCalculations.SpeedText.text = ((int)(car.CurrentSpeed * 1.5f)).ToString() + " kph";
			// TimeSpan text is parsed as a time of day so it can be printed as mm:ss.fff. For
			// example, 00:01:23.456 shows as 01:23.456.
			LapTime.text = string.Format("{0:mm:ss.fff}", Convert.ToDateTime(tsCurrentLapTime.ToString ()));
			BestLapTime.text = string.Format("{0:mm:ss.fff}", Convert.ToDateTime(tsBesttLapTime.ToString ()));
		}




		if (true == IsResetMyKart)
		{
			timeReset += Time.deltaTime;
			// turn off hit collider and go through other kart 



			for(int j = 0; j < bodyColliders.Length; j++)
			{
				// Wheel colliders keep their layer. Only body colliders move to layer 25 for the 2
				// second reset window, and they go back to layer 8 below.
				if(bodyColliders[j].GetType() != typeof(WheelCollider))
                {
					bodyColliders[j].gameObject.layer = 25; // change the layer just for himself
				}
            }

			for(int i = 0; i < kartTex.Length; i++)
			{
				// The kart blinks in 0.5 second cycles and is hidden for the first 0.125 s of
				// each. At timeReset 0.1, Floor(-0.025) is -1, so it is hidden. At 0.3,
				// Floor(0.175) is 0, so it is shown.
				if(kartTex[i])
					kartTex[i].enabled = Mathf.Floor(timeReset % 0.5f - 0.125f) < 0 ? false : true;
			}
		}

		if(timeReset >= 2.0f)
		{
			for(int i = 0; i < bodyColliders.Length; i++)
			{
				if(bodyColliders[i].GetType() != typeof(WheelCollider))
					bodyColliders[i].gameObject.layer = 8;
			}	
			
			for(int i = 0; i < kartTex.Length; i++)
			{
				if(kartTex[i])
					kartTex[i].enabled = true;
			}
			
			IsResetMyKart = false;
			timeReset = 0;
		}


		if(true == PlayerCalculations.IsReadyGo && false == isResetting)
		{
			// The kart counts as airborne when any listed pair of wheel colliders is off the
			// ground. This needs at least four wheel colliders, in child order.
			if ( ( wheels[0].isGrounded == false && wheels[1].isGrounded == false 
			      && wheels[2].isGrounded == false && wheels[3].isGrounded == false ) ||
			    ( wheels[0].isGrounded == false && wheels[1].isGrounded == false ) || 
			    ( wheels[2].isGrounded == false && wheels[3].isGrounded == false )  ||
			    ( wheels[0].isGrounded == false && wheels[2].isGrounded == false )  ||
			    ( wheels[1].isGrounded == false && wheels[3].isGrounded == false ) )
            {
				InAirTimer += Time.deltaTime;
			}
			else
			{
				InAirTimer = 0;
			}

			// After 1.5 s in the air the kart is reset, and isResetting blocks further air checks
			// until ResetIsResetting clears it 2 s later.
			if(InAirTimer >= 1.5f)
			{
				isResetting = true;
				ResetKart();
			}
		}
	}

    // This function is used for following the way point. transform.position and Waypoints set straight line to follow.
    // Vector3.Slerp moothly interpolates between two vectors using a spherical linear interpolation, So if we rotate
    //to slowly, maybe we will hit the wall, so we change the rotation faster  ( transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target),1f/ Time.timeScale * 1.2f *Time.deltaTime)
    //wheel collider can set the wheel rotation speed.
	private void NavigateTowardsWaypoint()
	{
        if (IsInitialized == false)
        {
            return;
        }


            if (false == IsAlternatePath)
            {
                float Waypoint_x = PlayerCalculations.waypoints[currentWaypoint].position.x;
                target = new Vector3(Waypoint_x, transform.position.y, PlayerCalculations.waypoints[currentWaypoint].position.z) - transform.position;
            }
            else
            {
                float Waypoint_x = PlayerCalculations.waypointsAlternate[currentWaypoint].position.x;
                target = new Vector3(Waypoint_x, transform.position.y, PlayerCalculations.waypointsAlternate[currentWaypoint].position.z) - transform.position;
            }

            // Dividing deltaTime by timeScale keeps the turn rate tied to real time. The target
            // keeps the kart's own height, so it only turns in the horizontal plane.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target), 1f / Time.timeScale * 1.2f * Time.deltaTime);

        
		// The lean animation reads tags from the main waypoint list even on the alternate path.
		if (PlayerCalculations.waypoints[currentWaypoint].tag.Contains("Left"))
		{
			Player.GetComponent<Animation>().CrossFade(anims.left.name, 0.5f);
		}
		else if (PlayerCalculations.waypoints[currentWaypoint].tag.Contains("Right"))
		{	
			Player.GetComponent<Animation>().CrossFade(anims.right.name, 0.5f);
        }
		else
		{
			Player.GetComponent<Animation>().CrossFade(anims.Still.name, 0.5f);
        }
    
	}

	private void AIIntelligence()
	{
        if (IsInitialized == false)
        {
            return;
        }

		RaycastHit hit;
		if(Physics.Raycast (transform.position + new Vector3(0, 0.5f, 0), transform.forward, out hit, 3.0f))
		{
			// After a path switch, forward hits are ignored for 3 seconds so the kart does not
			// flip between paths.
			if(isPathChange && lastPathChange < 3.0f)
			{
				lastPathChange += Time.deltaTime;
			}
			else if (hit.collider.name == "Collider" && hit.collider.transform.parent.name != name && !isLeft && !isRight) 
			{
				// switch the path to left side or right side when collider detects the opponents
                IsAlternatePath = !IsAlternatePath;
                isPathChange = true;
                lastPathChange = 0;
            } 
			else
			{
				isPathChange = false;
				lastPathChange = 0;
			}
		}

		/* This ray cast to manage to detect Kart in right side a short PATH*/
		if (Physics.Raycast (transform.position + new Vector3(0, 0.5f, 0), transform.right, out hit, 2.0f)) 
      	{
			if(hit.collider.name == "Collider" && hit.collider.transform.parent.name != name)
			{
				isRight = true;
				// With the default PathSelect of 1, a kart on the right sends this one to the main
				// path. PathSelect 0 swaps the mapping.
				if(PathSelect == 0)
				{
					IsAlternatePath = true;
                }
				else
				{
					IsAlternatePath = false;
                }
            }
			else
			{
				isRight = false;
            }
        }
		
		/* This ray cast to manage to detect Kart in left side a short PATH*/
		if (Physics.Raycast (transform.position + new Vector3(0, 0.5f, 0), -transform.right, out hit, 2.0f)) 
      	{
			if(hit.collider.name == "Collider" && hit.collider.transform.parent.name != name)
			{
				isLeft = true;
				if(PathSelect == 0)
				{
					IsAlternatePath = false;
                }
				else
				{
					IsAlternatePath = true;
                }
            }
			else
			{
				isLeft = false;
            }
        }

        // A rival within 1 m straight ahead makes the AI brake.
        if (Physics.Raycast(transform.position + new Vector3(0, 1f, 0), transform.forward, out hit, 1.0f))
        {
            if (hit.collider.name == "Collider" && hit.collider.transform.parent.name != name)
            {
                gameObject.GetComponent<CarUserControl>().IsBrake = true;
            }
            else
                gameObject.GetComponent<CarUserControl>().IsBrake = false;
        }
        else
            gameObject.GetComponent<CarUserControl>().IsBrake = false;

    }

	public void SetPosition(int pos)
	{
		if (IsInitialized == false)
        {
            return;
        }

        RacePosition = pos;
		if(!IsAI) 
		{
			PlayerCalculations.RacePos = pos;

            // Only a better position is recorded. oldRacePos starts at 6, so the first report of
            // places 1 to 5 counts.
            if (PlayerCalculations.RacePos < oldRacePos)
            {
                switch (PlayerCalculations.RacePos)
                {

                    case 1:
                        PlayerCalculations.isOverTaked[0] = true;
                        break;
                    case 2:
                        PlayerCalculations.isOverTaked[1] = true;

                        break;
                    case 3:
                        PlayerCalculations.isOverTaked[2] = true;

                        break;
                    case 4:
                        PlayerCalculations.isOverTaked[3] = true;

                        break;
                    case 5:

                        PlayerCalculations.isOverTaked[4] = true;

                        break;
                }
            }

			PositionText.text = RacePosition.ToString () + "/" + PlayerCalculations.PlayerCount.ToString ();

            oldRacePos = PlayerCalculations.RacePos;
        }

    }

	private void SendPlayerData()
	{
        if (IsInitialized == false)
        {
            return;
        }

        // wait until it is readyGo
        if (false == PlayerCalculations.IsReadyGo)
            return;



			BikeData.RegisteredName 	= registeredName;
			BikeData.CurrentLap   		= CurrentLap;
			BikeData.IsAI		        = IsAI;
			BikeData.PlayerName 		= gameObject.name;
			BikeData.PlayerTag 		    = gameObject.tag;
			BikeData.Obj 	= gameObject;
			BikeData.TotalTime		= tsTotalTime;
			BikeData.BestLapTime	= tsBesttLapTime;	

			// Brace yourself for some math! Basically if you're in the first lap, just send in the <currentwaypoint>, otherwise
			// You're on the second lap or more and need to add the waypoints from the lap before to allow correct race positioning
			if (CurrentLap > 0)
				BikeData.CurrentWaypoint = currentWaypointForPosition + ((CurrentLap - 1) * PlayerCalculations.waypoints.Count);
			else
				BikeData.CurrentWaypoint = currentWaypointForPosition;

		 	playerCalculations.PlayerPositionCalculation(BikeData);


    }


	public void ResetKart()
	{
		// Reset kart method
		StartCoroutine(ResetIsResetting());
		IsResetMyKart = true;
		InAirTimer = 0;

		// Ghosting and flag resets still run after the finish. Only the velocity stop is skipped.
		if(true == PlayerCalculations.IsRaceFinished)
		{
			return;
		}

		// Kill x, y, z velocity
		if(false == GetComponent<Rigidbody>().isKinematic)
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}

	IEnumerator ResetIsResetting()
	{
		yield return new WaitForSeconds(2.0f);
		isResetting = false;
	}

	IEnumerator GoToMenu()
	{
        // WaitForSeconds uses scaled time, so timeScale is restored first to keep the 1 s fade
        // from stalling.
        Time.timeScale = 1;		
        iTween.ColorTo (GameObject.Find ("BlackScreen"), iTween.Hash("a",1, "time", 1.0f));
		yield return new WaitForSeconds(1.0f);
		PlayerCalculations.IsRaceFinished = true;
		SceneManager.LoadScene("Mainmenu");
	}
	
	void OnTriggerEnter(Collider col)
	{
        if (IsInitialized == false)
        {
            return;
        }

        bool isStartpoint = col.GetComponent<Collider>().name == "StartCollider";


		if( true == isStartpoint )
		{
			// A lap counts only after all three checkpoints were hit in order. Otherwise the
			// crossing just refreshes the lap display, and the lap times stay as they are.
			bool isLapCounted = CheckPoints[2];
			if(CheckPoints[2])
            {
				CurrentLap++;
				
				CheckPoints[0] = false;
				CheckPoints[1] = false;
				CheckPoints[2] = false;
		    }
			UpdateLapDisplay();

			/*********** LAP TIME START ***********/
			if( 1 < CurrentLap && isLapCounted)
			{
				if (tsCurrentLapTime < tsBesttLapTime)
				{				
					if(tsBesttLapTime.TotalMilliseconds > 0)
					{
						if (!IsAI)
							PlayerCalculations.Score += (int)((tsBesttLapTime - tsCurrentLapTime).TotalSeconds * 10);
						tsBesttLapTime = tsCurrentLapTime;
					}
				}
				else if (tsBesttLapTime.TotalMilliseconds == 0)
				{
					tsBesttLapTime = tsCurrentLapTime;
				}

				// Reset the lap timer for each specific racer
				stopWatchBestTime.Reset();
				stopWatchBestTime.Start();
			}
			
			/*********** LAP TIME END ***********/
			
			/*********** Finish the race ***********/
			if(CurrentLap > PlayerCalculations.MaximumLaps && false == PlayerCalculations.IsRaceFinished)
			{
				stopWatch.Stop();
				StartCoroutine(GoToMenu());
			}
		}

		if(col.GetComponent<Collider>().gameObject.tag == "WayPoint")
                {
            
			// Waypoint collider names must parse as integers, or int.Parse throws.
			currentWaypointForPosition = int.Parse (col.GetComponent<Collider>().name);
            
			

				// Each AI aims two waypoints past the one it touched. Near the end of the list it
				// wraps to 2. With 40 waypoints, touching 35 targets 37, but touching 36 gives 38,
				// which is not below 38, so it targets 2.
				if ((int.Parse (col.GetComponent<Collider>().name) + 2) < PlayerCalculations.waypoints.Count - 2)
               			{
					currentWaypoint = int.Parse (col.GetComponent<Collider>().name) + 2;
					
                			}
					else 
					{
						currentWaypoint = 2;
						prevWayPoint = currentWaypoint; // the wrap to a new lap is not wrong-way driving
						if (CurrentLap > 0)
						{
							falseLap++;
						}
					}
					

                    // A lower target than the previous one marks wrong-way driving. The next
                    // higher target clears it.
                    if (prevWayPoint > currentWaypoint)
                    {
						if (currentWaypoint < 2) 
						{
							currentWaypoint = 2;
						}

						IsWrongDirection = true;
				    }
				    else
					IsWrongDirection = false;
					
				prevWayPoint = currentWaypoint;
				
			
			// The else-if chain accepts a checkpoint only after the one before it, so skipping a
			// quarter of the track blocks the lap.
			if(int.Parse (col.GetComponent<Collider>().name) == CheckPointWaypoints[0])
			{
				CheckPoints[0] = true;
			}
			else if(int.Parse (col.GetComponent<Collider>().name) == CheckPointWaypoints[1] 
			        && CheckPoints[0] == true)
			{
				CheckPoints[1] = true;
			}
			else if(int.Parse (col.GetComponent<Collider>().name) == CheckPointWaypoints[2] 
			        && CheckPoints[0] == true && CheckPoints[1] == true )
			{
				CheckPoints[2] = true;
			}
			
			// Standings are only updated on waypoint triggers, not every frame.
			SendPlayerData();

		}	
	}
	
	private void UpdateLapDisplay()
	{
		if (false == IsAI) 
		{
			// Current Lap UI 
			if (CurrentLap >= 1)
				laptext = CurrentLap.ToString ();
			else
				laptext = "1";
			
			// In case of Knockout, there is no maximum lap number because racer just answers questions until the end of game, not complete the number of laps.
			laptext += PlayerCalculations.TempRaceStatic == RaceType.Knockout ? "" : "/" + PlayerCalculations.MaximumLaps;
			CurrentLaptext.text = laptext;
		}
	}
	

	// Compare 2 objects's facing
	bool AreInSameDirection(Transform refereneceFacing, Transform targetFacing) 
	{
		// get the angle between racer and waypoint(target) and return all angle value is less the 90degree.
		return Vector3.Angle(refereneceFacing.forward, targetFacing.forward) < 90; // return true OR false freature
	}

	void AISpeedManagement()
	{
		UnityEngine.Debug.Log ("AISpeedManagement");
		/***************AI INCLINATION START***************/
		if((PlayerCalculations.playerRacerCalculation.currentWaypoint - currentWaypoint > AIDistance) &&
			(PlayerCalculations.playerRacerCalculation.CurrentLap == CurrentLap)){
			car.SetMaxTorque(OriginalTorque + AIPickUp);
			car.SetMaxSpeed(OriginalSpeed + AIPickUp);
		}
		else if(PlayerCalculations.playerRacerCalculation.CurrentLap > CurrentLap)
		{   
			car.SetMaxTorque(OriginalTorque + AIPickUp);
			car.SetMaxSpeed(OriginalSpeed + AIPickUp);
		}
		else    //  Ordinary driving state
		{
            car.SetMaxTorque(OriginalTorque);
            car.SetMaxSpeed(OriginalSpeed);
        }
		
	}

	void OnCollisionEnter(Collision col)
	{
        if (IsInitialized == false)
        {
            return;
        }
    }
	IEnumerator ResetFollowing()
	{
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<CarUserControl>().IsBrake = false;
	}
}
