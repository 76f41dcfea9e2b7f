/*
 * Plain data for race events: each event's track, entry fee, type, prize list and AI difficulty,
 * grouped per track with progress flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceProperty
{
	public Track track;
	public float EntryFees;
	public RaceType race;
	public List<int> Prizes;
	public AIDifficulty Difficulty;
}

public class TrackAndRaceInformation
{
	public List<RaceProperty> raceProperty;
	public int CurrentRaceIndex = 0;
	public string BestTime;
	public bool Unlocked;
	public bool FinishedAllEvents;
}
