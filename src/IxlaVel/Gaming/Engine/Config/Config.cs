namespace IxlaVel.Gaming.Engine.Config
{
	public enum LeaderboardType
	{
		Score,
		Time
	}

	public enum ShortMethod
	{
		Ascending,
		Descending
	}

	/// <summary>
	/// An achievement as configured; Points is text, parsed when the achievement is added.
	/// </summary>
	public class Achievement
	{
		public string AchievementID;
		public string RefName;
		public string Points;
		public bool IsAchieveMultiTime;
		public bool IsLocked;
		public string MasterAchievement;
		public int MasterAchievementTime = 1;
	}

	/// <summary>
	/// A leaderboard as configured; LeaderboardType and ShortMethod name members of those enums.
	/// </summary>
	public class Leaderboard
	{
		public string LeaderboardID;
		public string RefName;
		public string LeaderboardType;
		public string ShortMethod;
	}

	/// <summary>
	/// A mission as configured.
	/// </summary>
	public class Mission
	{
		public int Sequence;
		public string ID;
		public string Name;
		public float TargetValue;
		public bool IsLocked;
		public string MasterMission;
	}
}
