using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A track's start grid: the player's place and facing (Euler angles), and the AI slots in order.
/// </summary>
public class PositionsAndRotations
{
	public Vector3 PlayerPosition;
	public Vector3 PlayerRotation;
	public List<Vector3> StartPositions = new List<Vector3>();
}
