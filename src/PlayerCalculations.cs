/*
 * Runs the race bookkeeping for a kart scene: it picks the waypoint routes, spawns the player and
 * AI karts for the chosen race type, and keeps a live standing of every racer. Racers report their
 * progress through PlayerPositionCalculation, which stores each report by name in bikePositionDir
 * and copies it into bikePositions; a report from the human racer then triggers BikeActualPosition
 * to rank everyone and push each position back to its kart. In knockout races, Update counts down
 * a timer and raises a flag, and the next ranking pass removes the last-placed racer. Once
 * IsRaceFinished is set, Update starts RaceCompletion a single time, which copies the final order
 * into the static arrays and asks the player's kart to go to the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System;

/// <summary>
/// One racer's progress report; the standings sort these, and each one is stored under PlayerName.
/// </summary>
public class PlayerData : IComparable<PlayerData>
{
    public string PlayerName;
    public string RegisteredName;
    public string PlayerTag;
    public int CurrentWaypoint;
    public int CurrentLap;
    public int position; //positioning 1- 5
    public bool IsAI;
    public TimeSpan TotalTime;
    public TimeSpan BestLapTime;
    public GameObject Obj; //player gameObject reference
    public int falselapcount;
    /// <summary>
    /// Orders racers by CurrentWaypoint alone, so a racer with 40 waypoints sorts above one with
    /// 25; a null item counts as smaller than any racer.
    /// </summary>
    public int CompareTo(PlayerData item)
    {
        if (item == null)
            return 1;
        return CurrentWaypoint.CompareTo(item.CurrentWaypoint);
    }
}
public class PlayerCalculations : MonoBehaviour
{
    public static bool IsRaceFinished = false;
    public static bool IsReadyGo = false;
    /// <summary>
    /// One flag per AI slot; all five are cleared in Awake.
    /// </summary>
    public static bool[] isOverTaked = new bool[5];

    /// <summary>
    /// Time left before the next elimination; the first round gets KGS.KnockOutSeconds plus three
    /// seconds.
    /// </summary>
    private TimeSpan KnockOutTime = new TimeSpan();

    private bool IsFirstCamera = true;
    public RaceType TempRace;
    public Track TempTrack;
    public static RaceType TempRaceStatic;
    public static Track TempTrackStatic;
    public static string[] AINames = new string[] 
    { 
        "Robert", "Michael", "Felipini", "Zach", "Umberto",
        "Chris", "Mark", "Shane", "Shawn", "Pete",
        "Carl", "Kurt", "Bruce", "Tim" 
    };
    public static List<string> SelectedNames = new List<string>();
    public static int Score = 0;
    public static int CashEarned = 0;
    public static float OnGrassTime = 0f;
    public static bool isDelayForKnockoutMessage = false;
    public static List<Transform> waypoints;
    public static List<Transform> waypointsAlternate;

    /// <summary>
    /// Racers in ranking order after BikeActualPosition; before sorting they follow
    /// bikePositionDir's insertion order.
    /// </summary>
    public static List<PlayerData> bikePositions = new List<PlayerData>();
    /// <summary>
    /// A copy of the latest ranking, which RaceCompletion reads for the final results.
    /// </summary>
    public static List<PlayerData> bikePositionsTemp = new List<PlayerData>();
    //The holder of positions for each race participants
    public static OrderedDictionary bikePositionDir = new OrderedDictionary();

    private GameObject waypointContainer;
    private GameObject waypointContainerAlternate;
    private Transform[] potentialWaypoints;
    private Transform[] potentialWaypointsAlternate;

    public static int MaximumLaps;
    public static int PlayerCount;
    public static int RacePos;
    private GetKnockOutSeconds getKnockOut;

    //set once the race completion has been handled
    private bool IsRaceOver = false;

    private Transform PivotCam;
    public static GameObject SpeedObj;
    public static TextMesh SpeedText;
    private TextMesh KnockOutText, KnockOutTimerText;
    public static RacerCalculations playerRacerCalculation;
    public static bool IsPaused;

    private int lastFetchedIndex = 0;
    private bool IsDestroyKnockedOutPlayer;

    public static string[] bikeNames;
    public static TimeSpan[] bikeTotalTimes;
    public static TimeSpan[] bikeBestTimes;

    /// <summary>
    /// Everything here must be ready before any Start runs: the waypoint lists, the reset static
    /// state and the spawned karts, whose Initialize is called here. PlayerCount is also set at the
    /// end, and Start relies on it to size its arrays.
    /// </summary>
    private void Awake()
    {
        TempRaceStatic = TempRace;
        TempTrackStatic = TempTrack;

        //Load waypointContainers
        {
            // Single-player races use two routes, and AI karts flagged IsAlternatePath follow the
            // second one. Multiplayer takes one route per track and leaves the alternate container
            // unset, so GetWaypoints builds both lists from the same route.
            if (TempRace != RaceType.MultiPlayer)
            {
                waypoints = new List<Transform>();
                waypointContainer = GameObject.Find("BestPath_1");

                waypointsAlternate = new List<Transform>();
                waypointContainerAlternate = GameObject.Find("BestPath_2");
            }
            else
            {
                waypoints = new List<Transform>();
                waypointsAlternate = new List<Transform>();
                switch (TempTrack)
                {
                    case Track.MP1: waypointContainer = GameObject.Find("Route_1_Waypoint"); break;
                    case Track.MP2: waypointContainer = GameObject.Find("Route_2_Waypoint"); break;
                    case Track.MP3: waypointContainer = GameObject.Find("Route_3_Waypoint"); break;
                    case Track.MP4: waypointContainer = GameObject.Find("Route_4_Waypoint"); break;
                    case Track.MP5: waypointContainer = GameObject.Find("Route_5_Waypoint"); break;
                }
            }
        }

        // Needs the containers chosen above, and also needs waypoints and waypointsAlternate to be
        // the new empty lists, because it appends to them.
        GetWaypoints();

        IsPaused = false;
        OnGrassTime = 0f;
        // The standings are static and outlive a scene, so they are rebuilt here; otherwise racers
        // from an earlier race would remain in the ranking.
        bikePositions = new List<PlayerData>();
        bikePositionsTemp = new List<PlayerData>();
        bikePositionDir = new OrderedDictionary();
        SelectedNames = new List<string>();
        KnockOutText = GameObject.Find("KnockOutText").GetComponent<TextMesh>();
        KnockOutTimerText = GameObject.Find("KnockOutTimerText").GetComponent<TextMesh>();

        PivotCam = GameObject.Find("Pivot").transform;
        Score = 0;
        CashEarned = 0;
        for (int i = 0; i < 5; i++)
        {
            isOverTaked[i] = false;
        }


        //Racer instantiation ****************************************************************************
        {
            List<Vector3> positionPlacer = new List<Vector3>();
            Vector3 PlayerStartPosition; Vector3 PlayerStartEulers;
            {
                PositionsAndRotations PosRot = TrackStartPositions.GetStartPositionAndRotation(TempTrack);
                PlayerStartPosition = PosRot.PlayerPosition;
                PlayerStartEulers = PosRot.PlayerRotation;
                // The AI grid slots; the lap and knockout case reads indices 0 to 4, so the track
                // must supply at least five.
                positionPlacer = PosRot.StartPositions;
            }


            GameObject prefab = Resources.Load("Prefabs/Karts/Kart6") as GameObject;
            // Races run at twelve times game speed, set afresh on each load.
            Time.timeScale = 12;
            switch (TempRace)
            {
                //for lap race with 5 AI racers
                case RaceType.LapRace:
                case RaceType.Knockout:
                    // Removes any kart already tagged Player, so the scene keeps a single player
                    // kart.
                    Destroy(GameObject.FindWithTag("Player"));
                    {
                        GameObject playerKart = Instantiate(prefab) as GameObject;
                        playerKart.name = "Player";
                        playerKart.transform.position = PlayerStartPosition;
                        playerKart.transform.eulerAngles = PlayerStartEulers;
                        playerKart.GetComponent<RacerCalculations>().Initialize();
                    }

                    for (int i = 0; i < 5; i++)
                    {
                        GameObject aiKart = Instantiate(prefab) as GameObject;
                        aiKart.name = AINames[i];
                        aiKart.tag = "AI" + (i + 1);
                        aiKart.transform.position = positionPlacer[i];
                        aiKart.GetComponent<RacerCalculations>().IsAI = true;
                        aiKart.transform.eulerAngles = PlayerStartEulers;
                        // The first two AI karts, AINames[0] and AINames[1], follow the alternate
                        // route; the other three follow the main one.
                        if (i <= 1)
                        {
                            aiKart.GetComponent<RacerCalculations>().IsAlternatePath = true;
                        }

                        aiKart.GetComponent<RacerCalculations>().Initialize();
                    }

                    break;
                //for sprint race with 1 AI racer
                case RaceType.Sprint:
                case RaceType.MultiPlayer:
                    Destroy(GameObject.FindWithTag("Player"));
                    {
                        GameObject playerKart = Instantiate(prefab) as GameObject;
                        playerKart.name = "Player";
                        playerKart.transform.position = PlayerStartPosition;
                        playerKart.transform.eulerAngles = PlayerStartEulers;
                        playerKart.GetComponent<RacerCalculations>().Initialize();

                    }
                    for (int i = 0; i < 1; i++)
                    {
                        GameObject aiKart = Instantiate(prefab) as GameObject;
                        aiKart.name = AINames[i];
                        aiKart.tag = "AI" + (i + 1);
                        aiKart.transform.position = positionPlacer[i];
                        aiKart.GetComponent<RacerCalculations>().IsAI = true;
                        aiKart.transform.eulerAngles = new Vector3(0, 90, 0);
                        if (i > 1)
                        {
                            aiKart.GetComponent<RacerCalculations>().IsAlternatePath = true;
                        }

                        aiKart.GetComponent<RacerCalculations>().Initialize();
                    }
                    break;
                default:
                    //For trial race
                    Destroy(GameObject.FindWithTag("Player"));
                    {
                        GameObject playerKart = Instantiate(prefab) as GameObject;
                        playerKart.name = "Player";
                        playerKart.transform.position = PlayerStartPosition;
                        playerKart.transform.eulerAngles = PlayerStartEulers;
                        playerKart.GetComponent<RacerCalculations>().Initialize();
                        // The trial kart follows the alternate route.
                        playerKart.GetComponent<RacerCalculations>().IsAlternatePath = true;
                    }
                    break;
            }
        }


        SpeedText = GameObject.Find("SpeedText").GetComponent<TextMesh>();
        IsRaceFinished = false;
        IsReadyGo = false;

        KnockOutTimerText.text = string.Empty;
        KnockOutText.text = string.Empty;

        // Sets the lap limit and field size for each race type; PlayerCount is the number of
        // racers the knockout logic counts down from.
        switch (TempRace)
        {
            case RaceType.LapRace: MaximumLaps = 3; PlayerCount = 6; break;
            case RaceType.Knockout:
                getKnockOut = new GetKnockOutSeconds();
                KnockOutTime = KGS.KnockOutSeconds;
                // The extra three seconds stretch only the first knockout round; later rounds
                // reset to KGS.KnockOutSeconds without them.
                KnockOutTime = KnockOutTime.Add(new TimeSpan(0, 0, 3));
                MaximumLaps = 10;
                PlayerCount = 6;
                break;
            case RaceType.Sprint:
            case RaceType.MultiPlayer:
                MaximumLaps = 1;
                PlayerCount = 2;
                break;
            default: MaximumLaps = 1; PlayerCount = 1; break;
        }
    }

    /// <summary>
    /// Runs after every Awake, so PlayerCount is already set. The result arrays get one slot per
    /// starting racer and keep that size even when knockouts lower PlayerCount.
    /// </summary>
    private void Start()
    {
        isDelayForKnockoutMessage = false;
        populateNames();
        bikeNames = new string[PlayerCount];
        bikeTotalTimes = new TimeSpan[PlayerCount];
        bikeBestTimes = new TimeSpan[PlayerCount];
        playerRacerCalculation = GameObject.FindGameObjectWithTag("Player").GetComponent<RacerCalculations>();
    }

    //Used to select unique names randomly from list of names 
    private void populateNames()
    {
        // Draws PlayerCount distinct names at random. Chosen indices are kept in a dash-separated
        // string, so after picking 3 and 7 it reads "-3-7-", and a new draw of 7 matches "-7-" and
        // is redrawn. The loop can only finish while PlayerCount is no larger than AINames.Length
        // (14); the largest value here is 6.
        SelectedNames = new List<string>();

        //populates the names
        int newCount = PlayerCount;
        string commaArray = "-";
        while (newCount > 0)
        {
            int newNameIndex = UnityEngine.Random.Range(0, AINames.Length);
            //index not selected before
            while (commaArray.Contains("-" + newNameIndex + "-"))
            {
                newNameIndex = UnityEngine.Random.Range(0, AINames.Length);
            }
            commaArray += newNameIndex + "-";
            SelectedNames.Add(AINames[newNameIndex]);

            newCount--;
        }
        lastFetchedIndex = SelectedNames.Count - 1;

        //reset the last fetched index
        while (lastFetchedIndex > -1)
        {
            lastFetchedIndex--;
        }
        // Starting at Count lets GetAIName hand out names from the last one down to the first.
        lastFetchedIndex = SelectedNames.Count;
    }

    /// <summary>
    /// Gets the AI name one by one.
    /// It is used in the racecalculations.cs of the AI;s or any other resources AI name is in need
    /// </summary>
    /// <returns>The last fetched AI name</returns>
    public string GetAIName()
    {
        // Names go out newest first: with six names, the calls return SelectedNames[5] down to
        // [0], and every call after that returns an empty string.
        if (lastFetchedIndex <= 0)
        {
            return string.Empty;
        }
        lastFetchedIndex--;
        return SelectedNames[lastFetchedIndex];
    }

    private void Update()
    {
        // IsRaceOver keeps RaceCompletion from starting again on later frames while IsRaceFinished
        // stays true.
        if (IsRaceFinished && !IsRaceOver)
        {
            IsRaceOver = true;
            StartCoroutine(RaceCompletion());
        }

        if (TempRace == RaceType.Knockout && !IsRaceFinished)
        {
            if (IsReadyGo)
            {
                // Time.deltaTime is scaled by Time.timeScale, so at the timeScale of 12 set in
                // Awake, each real second takes about twelve seconds off the countdown. Each frame
                // subtracts the frame time in whole milliseconds; for example, a scaled delta of
                // 0.2 s removes 200 ms.
                if (KnockOutTime.TotalSeconds > 0)
                {
                    KnockOutTime -= new TimeSpan(0, 0, 0, 0, (int)(Time.deltaTime * 1000));
                }
                else
                {
                    // When the countdown runs out, it restarts for the next round and raises the
                    // flag. The racer is not removed here: that happens on the next
                    // BikeActualPosition pass, which runs when the human racer reports progress.
                    KnockOutTime = KGS.KnockOutSeconds;
                    if (!IsDestroyKnockedOutPlayer)
                    {
                        IsDestroyKnockedOutPlayer = true;
                    }
                }
            }

            // Shows whole seconds by truncation, so 4.9 s left displays as 4.
            KnockOutTimerText.text = IsRaceOver ? string.Empty : ((int)KnockOutTime.TotalSeconds).ToString();
        }
    }

    /// <summary>
    /// Shows the knocked out message for three seconds.
    /// </summary>
    private IEnumerator PlayerKnockedOutDisplay(string playerName, bool isUser)
    {
        if (isUser)
        {
            KnockOutText.text = "You have been knocked out";
        }
        else
        {
            KnockOutText.text = playerName + " has been knocked out";
        }
        yield return new WaitForSeconds(3);
        KnockOutText.text = string.Empty;
    }

    /// <summary>
    /// Toggles the camera pivot between two local depths, 10 and -0.1, leaving x and y as they are.
    /// </summary>
    private void SwitchCamera()
    {
        if (IsFirstCamera)
        {
            PivotCam.localPosition = new Vector3(PivotCam.localPosition.x, PivotCam.localPosition.y, 10);
            IsFirstCamera = false;
        }
        else
        {
            PivotCam.localPosition = new Vector3(PivotCam.localPosition.x, PivotCam.localPosition.y, -0.1f);
            IsFirstCamera = true;
        }
    }

    private void ResumeGame() { }

    private void RestartGame() { }

    private void ReplayGame() { }

    private void HideKnockoutText()
    {
        KnockOutTimerText.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Records the final order and goes back to the menu, after the knock-out message's 3 s when
    /// the player was knocked out.
    /// </summary>
    private IEnumerator RaceCompletion()
    {
        // Copies only as many entries as both the arrays and the snapshot hold. After knockouts
        // the snapshot can hold fewer racers than the arrays, and the extra slots keep their
        // default values.
        HideKnockoutText();
        for (int i = 0; i < bikeNames.Length && i < bikePositionsTemp.Count; i++)
        {
            bikeNames[i] = bikePositionsTemp[i].RegisteredName;
            bikeTotalTimes[i] = bikePositionsTemp[i].TotalTime;
            bikeBestTimes[i] = bikePositionsTemp[i].BestLapTime;
        }
        // When the player is the one knocked out, this waits out the three-second message from
        // PlayerKnockedOutDisplay before leaving.
        if (isDelayForKnockoutMessage)
            yield return new WaitForSeconds(3);
        playerRacerCalculation.StartCoroutine("GoToMenu");
    }

    private void GetWaypoints()
    {
        if (TempRace != RaceType.MultiPlayer)
        {
            potentialWaypoints = waypointContainer.GetComponentsInChildren<Transform>();
            potentialWaypointsAlternate = waypointContainerAlternate.GetComponentsInChildren<Transform>();
        }
        else
        {
            potentialWaypoints = waypointContainer.GetComponentsInChildren<Transform>();
            potentialWaypointsAlternate = waypointContainer.GetComponentsInChildren<Transform>();
        }

        int count = 0;
        // GetComponentsInChildren includes the container's own Transform as well as every nested
        // child, so the count minus one is used as the number of waypoints.
        int potentialWaypointsLength = potentialWaypoints.Length - 1;
        for (count = 0; count < potentialWaypointsLength; count++)
        {
            // Waypoint children are looked up by their zero-padded index: 5 becomes "05" and 12
            // stays "12". The lists follow that numeric order, not the order of the hierarchy.
            string childName = (count < 10) ? "0" + count : string.Empty + count;
            waypoints.Add(waypointContainer.transform.Find(childName));
            // The alternate list comes from the alternate container (in multiplayer, the same route).
            waypointsAlternate.Add(potentialWaypointsAlternate[0].Find(childName));
        }
    }

    /// <summary>
    /// Each racer reports under its PlayerName, and a repeated name overwrites its earlier entry.
    /// When bikePositions already has one slot per entry, it is refreshed in place by index, which
    /// follows bikePositionDir's insertion order; when the counts differ, the entries are appended
    /// instead.
    /// </summary>
    public void PlayerPositionCalculation(PlayerData data)
    {
        //check if the positions contains the headery of the index in singular form
        //if it doesnt exists: add else replace
        if (bikePositionDir.Contains(data.PlayerName))
            bikePositionDir[data.PlayerName] = data;
        else
            bikePositionDir.Add(data.PlayerName, data);

        //Get the part from the dictionary as a list
        //and updates the positions
        for (int i = 0; i < bikePositionDir.Count; i++)
        {
            if (bikePositions.Count > 0 && bikePositions.Count == bikePositionDir.Count)
            {
                bikePositions[i] = (PlayerData)bikePositionDir[i];
            }
            else
                bikePositions.Add((PlayerData)bikePositionDir[i]);
        }

        //call the actual player position to show in the user's view
        if (!data.IsAI)
        {
            BikeActualPosition();
        }
    }

    //Function to set the actual extent of users's player position
    public void BikeActualPosition()
    {
        // Sort is ascending by CurrentWaypoint, and reversing it puts the leader first. For
        // example, waypoints 12, 40 and 25 sort to 12, 25, 40 and reverse to 40, 25, 12, giving
        // positions 1, 2 and 3.
        bikePositions.Sort(); //sort the positions based on the comparator specified
        bikePositions.Reverse(); //reverse the list in order to get the first player on that list

        //for known racer
        for (int i = 0; i < bikePositions.Count; i++)
        {
            bikePositions[i].position = i + 1;
        }

        // Index PlayerCount - 1 is the last racer still counted. With more than two racers, a
        // last-placed AI is removed and the field shrinks by one; a last-placed player ends the
        // race after the message. With two racers, the race ends either way.
        if (IsDestroyKnockedOutPlayer)
        {
            if (PlayerCount > 2)
            {
                if (bikePositions[PlayerCount - 1].PlayerTag != "Player")
                {
                    Debug.Log("BikeActualPosition :: " + bikePositions[PlayerCount - 1].PlayerName);
                    StartCoroutine(PlayerKnockedOutDisplay(bikePositions[PlayerCount - 1].RegisteredName, false));
                    Destroy(bikePositions[PlayerCount - 1].Obj);
                    // Restarts the countdown for the next round, without the opening three-second
                    // bonus.
                    KnockOutTime = KGS.KnockOutSeconds;//for repeat restart
                    PlayerCount--;
                }
                else
                {
                    StartCoroutine(PlayerKnockedOutDisplay(string.Empty, true));
                    isDelayForKnockoutMessage = true;
                    IsRaceFinished = true;
                }
            }
            else
            {
                if (bikePositions[PlayerCount - 1].PlayerTag != "Player") //for random racer AND NOT PLAYER, KILL THE AI AND PLAYER WINS
                {
                    Destroy(bikePositions[PlayerCount - 1].Obj);
                    PlayerCount--;
                    IsRaceFinished = true;
                }
                else
                {
                    IsRaceFinished = true;
                }
            }


            // Clearing the flag limits each countdown expiry to a single elimination.
            IsDestroyKnockedOutPlayer = false;
        }

        for (int i = 0; i < bikePositions.Count; i++)
        {
            // The snapshot is rebuilt after the ranking and any elimination, so RaceCompletion
            // reads the final order; the removed racer's entry is still included.
            bikePositionsTemp = new List<PlayerData>();
            bikePositionsTemp.AddRange(bikePositions.ToArray());
            // Karts are found by their object name, and a kart that was destroyed or cannot be
            // found is skipped.
            GameObject findPlayer = GameObject.Find(bikePositions[i].PlayerName);
            if (findPlayer)
                findPlayer.GetComponent<RacerCalculations>().SetPosition(bikePositions[i].position);
        }
    }
}
