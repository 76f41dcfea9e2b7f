/*
 * Builds sideways-offset copies of a centre path at start. Each child waypoint of CenterPath is
 * cloned, moved by Distance along its own right axis and grouped under a new child object. The
 * left copy goes under BestPath_1 and the right copy under BestPath_2. With GenReversedPath the
 * waypoint numbers are reversed and every clone is turned 180 degrees.
 */
using UnityEngine;

public class PathGenerator : MonoBehaviour
{
	public GenPathSide GenPathAt;
	public Transform CenterPath;
	public float Distance;
	public bool GenReversedPath = false;
	private Transform leftPath;
	private Transform rightPath;
	private float totalWayPoints;
	private float newIndex;
	private string newName;

	private void Start()
	{
		totalWayPoints = CenterPath.childCount;

		if (GenPathAt == GenPathSide.Left || GenPathAt == GenPathSide.LeftRight)
		{
			GameObject leftGO = new GameObject("BestPath_1");
			leftPath = leftGO.transform;
			leftPath.parent = transform;
			leftPath.position = CenterPath.position;
			foreach (Transform waypoint in CenterPath)
			{
				PrepareWayPoint(leftPath, waypoint, -1);
			}
		}

		if (GenPathAt == GenPathSide.Right || GenPathAt == GenPathSide.LeftRight)
		{
			GameObject rightGO = new GameObject("BestPath_2");
			rightPath = rightGO.transform;
			rightPath.parent = transform;
			rightPath.position = CenterPath.position;
			foreach (Transform waypoint in CenterPath)
			{
				PrepareWayPoint(rightPath, waypoint, 1);
			}
		}
	}

	private void PrepareWayPoint(Transform group, Transform wayPoint, float bias)
	{
		// Clones keep the source position and rotation, so the later Translate moves them along
		// each waypoint's own right direction.
		Transform pathWayPoint = (Transform)Instantiate(wayPoint, wayPoint.position, wayPoint.rotation);
		pathWayPoint.parent = group;

		newName = wayPoint.name;
		if (wayPoint.name != "00" && GenReversedPath)
		{
			// Waypoint names must parse as integers. With 10 waypoints "03" becomes 7, which is
			// padded to "07", while "00" keeps its name.
			newIndex = totalWayPoints - int.Parse(wayPoint.name);
			newName = (newIndex < 10 ? "0" : string.Empty) + newIndex;
		}

		// Right-side clones get a " 1" suffix, such as "07 1"; left-side clones keep the bare
		// number.
		pathWayPoint.name = newName + (bias < 0 ? string.Empty : " 1");
		pathWayPoint.Translate(Vector3.right * Distance * bias);

		if (GenReversedPath)
		{
			pathWayPoint.Rotate(Vector3.up, 180);
		}
	}
}
