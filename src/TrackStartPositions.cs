/*
 * Holds fixed spawn data for each track. The static GetStartPositionAndRotation builds a new
 * PositionsAndRotations holding the player's world position and Euler rotation, and adds the other
 * racers' start points to StartPositions. Track1 to Track12 get five start points each, and MP1 to
 * MP5 get one each. Update is empty.
 */
using UnityEngine;

public class TrackStartPositions : MonoBehaviour
{
	public static PositionsAndRotations GetStartPositionAndRotation(Track track)
	{
		// StartPositions is added to but not created here, so the constructor must leave it
		// non-null or every case below throws.
		PositionsAndRotations positionsAndRotations = new PositionsAndRotations();
		// A Track value with no case returns the object exactly as it was constructed.
		switch (track)
		{
		// Track1 has an irregular grid. The player faces +X (yaw 90) at x 19.65, and only the
		// start at x 16.57 is further back.
		case Track.Track1:
			positionsAndRotations.PlayerPosition = new Vector3(19.65f, 3.55f, 2.61f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(38.54f, 3.55f, 3.21f));
			positionsAndRotations.StartPositions.Add(new Vector3(30.93f, 3.55f, 2.94f));
			positionsAndRotations.StartPositions.Add(new Vector3(37.74f, 3.55f, -1.45f));
			positionsAndRotations.StartPositions.Add(new Vector3(30.48f, 3.55f, -1.45f));
			positionsAndRotations.StartPositions.Add(new Vector3(16.57f, 3.55f, -1.45f));
			break;
		// In Track2 the player, at x -52.25, is behind every start point; the nearest is at
		// -51.25.
		case Track.Track2:
			positionsAndRotations.PlayerPosition = new Vector3(-52.25f, 0.14f, 2.63f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-28.34f, 0.05f, 2.63f));
			positionsAndRotations.StartPositions.Add(new Vector3(-38.25f, 0.05f, 2.63f));
			positionsAndRotations.StartPositions.Add(new Vector3(-26.47f, 0.02f, -1.05f));
			positionsAndRotations.StartPositions.Add(new Vector3(-38.61f, 0.02f, -1.05f));
			positionsAndRotations.StartPositions.Add(new Vector3(-51.25f, 0.02f, -1.05f));
			break;
		// Track3 to Track12 use two rows: three starts on one z, and two on the other z, about 10
		// units apart in x. The player fills the sixth slot at the back of the two-car row. Here
		// the front is x -8.88 and the player, facing +X, is at -28.64.
		case Track.Track3:
			positionsAndRotations.PlayerPosition = new Vector3(-28.64f, 0.15f, -1.88f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-8.88f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.9f, 0.2f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-28.59f, 0.2f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.88f, 0.15f, -1.88f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.8f, 0.15f, -1.88f));
			break;
		// Track4 mirrors that grid. Yaw -90 faces -X, so the front row starts at x 8.87 and the
		// player at x 28.74 is last.
		case Track.Track4:
			positionsAndRotations.PlayerPosition = new Vector3(28.74f, 0.15f, 1.99f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, -90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(8.871f, 0.15f, -2.013f));
			positionsAndRotations.StartPositions.Add(new Vector3(18.86f, 0.15f, -2.01f));
			positionsAndRotations.StartPositions.Add(new Vector3(28.57f, 0.15f, -2.01f));
			positionsAndRotations.StartPositions.Add(new Vector3(8.87f, 0.15f, 1.987f));
			positionsAndRotations.StartPositions.Add(new Vector3(18.83f, 0.15f, 1.99f));
			break;
		case Track.Track5:
			positionsAndRotations.PlayerPosition = new Vector3(-28.8f, 0.15f, -1.96f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-8.77f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.85f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-29.33f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.77f, 0.15f, -1.963f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.8f, 0.15f, -1.96f));
			break;
		case Track.Track6:
			positionsAndRotations.PlayerPosition = new Vector3(-28.82f, 0.15f, -1.98f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-8.95f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.8f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-28.84f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.95f, 0.15f, -1.98f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.8f, 0.15f, -1.98f));
			break;
		case Track.Track7:
			positionsAndRotations.PlayerPosition = new Vector3(-28.89f, 0.15f, -1.9f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-8.71f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.82f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-28.75f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.71f, 0.15f, -1.9f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.78f, 0.15f, -1.9f));
			break;
		// Track8 sits lower: the player is at y -0.63 and the others at -0.61.
		case Track.Track8:
			positionsAndRotations.PlayerPosition = new Vector3(-28.94f, -0.63f, -1.88f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-9.05f, -0.61f, 2.08f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.87f, -0.61f, 2.08f));
			positionsAndRotations.StartPositions.Add(new Vector3(-28.9f, -0.61f, 2.08f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.88f, -0.61f, -1.88f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.87f, -0.61f, -1.88f));
			break;
		case Track.Track9:
			positionsAndRotations.PlayerPosition = new Vector3(-28.86f, 0.15f, -1.97f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-8.76f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.69f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-28.78f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.76f, 0.15f, -1.97f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.73f, 0.15f, -1.97f));
			break;
		// Track10 shifts the grid about 2 units toward -X and lowers it to y -2.35.
		case Track.Track10:
			positionsAndRotations.PlayerPosition = new Vector3(-30.8f, -2.35f, -2.15f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-10.76f, -2.35f, 1.86f));
			positionsAndRotations.StartPositions.Add(new Vector3(-20.73f, -2.35f, 1.86f));
			positionsAndRotations.StartPositions.Add(new Vector3(-30.77f, -2.35f, 1.86f));
			positionsAndRotations.StartPositions.Add(new Vector3(-10.76f, -2.35f, -2.15f));
			positionsAndRotations.StartPositions.Add(new Vector3(-20.72f, -2.35f, -2.15f));
			break;
		case Track.Track11:
			positionsAndRotations.PlayerPosition = new Vector3(-28.79f, 0f, -2f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-8.44f, 0f, 1.96f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.54f, 0f, 1.96f));
			positionsAndRotations.StartPositions.Add(new Vector3(-28.46f, 0f, 1.96f));
			positionsAndRotations.StartPositions.Add(new Vector3(-8.44f, 0f, -2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-18.65f, 0f, -2f));
			break;
		// Track12 moves the grid about 50 units toward -X: the front is at x -59.98 and the player
		// at -80.07.
		case Track.Track12:
			positionsAndRotations.PlayerPosition = new Vector3(-80.07f, 0.15f, -1.93f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-59.9791f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-70.04f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-80.11f, 0.15f, 2f));
			positionsAndRotations.StartPositions.Add(new Vector3(-59.98f, 0.15f, -1.93f));
			positionsAndRotations.StartPositions.Add(new Vector3(-70.07f, 0.15f, -1.93f));
			break;
		// Each MP case adds one start point beside the player instead of a grid. In MP1 the other
		// car is 3.27 units away in z, both facing +X.
		case Track.MP1:
			positionsAndRotations.PlayerPosition = new Vector3(-18.86f, 1.95f, 9.04f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(-18.86f, 1.95f, 5.77f));
			break;
		// MP2 uses yaw 0, which faces +Z, so the second car is offset along x instead: 47.37 -
		// 43.17 = 4.2.
		case Track.MP2:
			positionsAndRotations.PlayerPosition = new Vector3(43.17f, -0.65f, 151.39f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 0f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(47.37f, -0.65f, 151.39f));
			break;
		// In MP3 the second car is about 3.92 units lower in z (230.4781 - 226.56).
		case Track.MP3:
			positionsAndRotations.PlayerPosition = new Vector3(29.57884f, 1.605423f, 230.4781f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(29.58f, 1.61f, 226.56f));
			break;
		// MP4 faces -X, with the second car about 3.81 units toward +z.
		case Track.MP4:
			positionsAndRotations.PlayerPosition = new Vector3(33.74001f, 1.932285f, 44.41188f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, -90f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(33.74f, 1.97f, 48.22f));
			break;
		// MP5 faces +Z like MP2, with the second car 4.17 units along +x.
		case Track.MP5:
			positionsAndRotations.PlayerPosition = new Vector3(4.41f, 1.95f, 164.64f);
			positionsAndRotations.PlayerRotation = new Vector3(0f, 0f, 0f);
			positionsAndRotations.StartPositions.Add(new Vector3(8.58f, 1.95f, 164.64f));
			break;
		}
		// Every path returns this object, so an unmatched track gives no error.
		return positionsAndRotations;
	}

	private void Update()
	{
	}
}
