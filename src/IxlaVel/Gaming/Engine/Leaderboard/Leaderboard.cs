/*
 * Keeps the game's achievement, leaderboard and mission records as XML-serializable lists. Each
 * list is filled from config lists or single Add calls and searched by ID with a linear scan. A
 * report on an achievement or mission adds the reported amount to the stored progress, clamps it,
 * and passes the new total to that item's Achived. Achived returns the item's ID, plus its
 * completion count for achievements, and that result drives an unlock pass over every item naming
 * it as master. Leaderboards store each score as text, and every new entry triggers a re-sort that
 * parses that text, then a trim to the board's maximum size.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using IxlaVel.Gaming.Engine.Config;

namespace IxlaVel.Gaming.Engine.Leaderboard
{
    /// <summary>
    /// XmlInclude registers Achievement with XmlSerializer so the public MyAchivement list can be
    /// written and read back.
    /// </summary>
    [XmlInclude(typeof(Achievement))]
    public class Achievements
    {
        /// <summary>
        /// Every method here reads and mutates this one list; IDs in it stay unique as long as
        /// entries come in through Add.
        /// </summary>
        public List<Achievement> MyAchivement = new List<Achievement>();

        public Achievements() { }

        /// <summary>
        /// Builds the list from config entries through Add, so a repeated config ID keeps only its
        /// first occurrence.
        /// </summary>
        public Achievements(List<Config.Achievement> configAchivement)
        {
            Add(configAchivement);
        }

        /// <summary>
        /// Determines whether an achievement with the specified ID exists
        /// </summary>
        /// <param name="id">achievement ID</param>
        /// <returns>true if achievement exists</returns>
        public bool IsContains(string id)
        {
            // Linear scan comparing IDs with case-sensitive string equality; the first match ends
            // the loop.
            bool result = false;
            foreach (Achievement a in MyAchivement)
            {
                if (a.ID == id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Get Achievement from achevementes list
        /// </summary>
        /// <param name="id">Achievement id</param>
        /// <returns>Achievement</returns>
        public Achievement Get(string id)
        {
            // Callers get null, after an error log, when the ID is missing; otherwise a second
            // scan returns the stored instance itself, so changes made to it are seen through the
            // list.
            Achievement achievement = null;
            if (!IsContains(id))
                MyDebug.LogError("Achievements::Achievement => Achievement ID: " + id + " not exsits...");
            else
            {
                foreach (Achievement a in MyAchivement)
                {
                    if (a.ID == id)
                    {
                        achievement = a;
                        break;
                    }
                }
            }
            return achievement;
        }


        /// <summary>
        /// returns all achievements
        /// </summary>
        /// <returns>Achievements</returns>
        public List<Achievement> GetAll()
        { 
            // On an empty list the caller gets a fresh empty list plus an error log; otherwise it
            // gets MyAchivement itself, not a copy, so adding or removing through the result
            // changes this collection.
            List<Achievement> achievements = new List<Achievement> ();
            if (MyAchivement.Count <= 0)
                MyDebug.LogError ("Achievements::Achievement => There are no achievements");
            else			
                achievements = MyAchivement;		
            return achievements;
        }

        /// <summary>
        /// Add Achievement to achievement list
        /// </summary>
        /// <param name="configAchivement"></param>
        public void Add(List<Config.Achievement> configAchivement)
        {
            // Points arrives as text and goes through float.Parse, which uses the current culture
            // and throws on text that is not a number, stopping the loop with earlier entries
            // already added; an entry whose ID is already present, including an earlier one from
            // the same list, is skipped without a log.
            foreach (Config.Achievement a in configAchivement)
            {
                if (!IsContains(a.AchievementID))
                    MyAchivement.Add(new Achievement(a.AchievementID, a.RefName, float.Parse(a.Points), a.IsAchieveMultiTime, a.IsLocked, a.MasterAchievement, a.MasterAchievementTime));
            }
        }

        /// <summary>
        /// Add Achievement to achievement list
        /// </summary>
        /// <param name="id">Achievement id</param>
        /// <param name="name">Achievement name</param>
        /// <param name="points">Achievement points</param>
        public void Add(string id, string name, float points)
        {
            // Unlike the config overload, this logs a duplicate ID; the new achievement starts
            // unlocked and non-repeatable, with an empty master.
            if (!IsContains(id))
                MyAchivement.Add(new Achievement(id, name, points));
            else
                MyDebug.LogError("Achievements::Add => Achievement ID: " + id + " already exsits...");
        }


        /// <summary>
        /// Report Achievement progress to Unlock secondary achievements
        /// </summary>
        /// <param name="id">achievement id</param>
        /// <param name="progress">progress done in percentage</param>
        public void Report(string id, float progress)
        {
            // progress is a delta in percent: it is checked on its own against 0–100 through
            // GameEngine.Between, then added to the stored Progress below.
            if (!GameEngine.Between(progress, 0 , 100))
            {
                MyDebug.LogError("Achievements::Report => Invalid Complete percent for achivement, allowed between [0-100]");
                return;
            }

            if (!IsContains(id))
            {
                MyDebug.LogError("Achievements::Report => Achievement ID: " + id + " does not exsits...");
                return;
            }

            Achievement a = Get(id);
            // Example: stored Progress 70 and a report of 45 give 115, which is clamped to 100, so
            // Achived completes the achievement.
            float dum = a.Progress + progress;
            dum = Mathf.Clamp(dum, 0, 100);
            // Achived takes the new absolute total, not the delta. When it refuses the call
            // (locked, or already completed and not repeatable), it returns an AchieveReturn with
            // a null ID and Time 0.
            AchieveReturn ar = a.Achived(dum);
            // Runs after every report, including ones that did not complete the achievement,
            // because the unlock test uses the cumulative completion count rather than this call's
            // outcome.
            UnlockSubAchievements(ar);
        }

        /// <summary>
        /// Unlock the achivement after finished the master achievement
        /// </summary>
        /// <param name="arData">masterachievement data</param>
        /// <returns>list of unlocked achievement</returns>
        public List<UnloackAchivements> UnlockSubAchievements(AchieveReturn arData)
        {
            List<UnloackAchivements> unloackAchivements = new List<UnloackAchivements>();
            foreach (Achievement a in MyAchivement)
            {
                // Unlocks each achievement whose MasterAchievement equals the reported ID once the
                // master's completion count reaches MasterAchievementTime. Example: a master
                // completed twice reports Time 2, so dependents with threshold 1 or 2 unlock while
                // one with 3 stays locked. Dependents already unlocked are unlocked and listed
                // again on every later accepted report of the master. A refused report (Time 0)
                // matches nothing under the default threshold of 1.
                if (a.MasterAchievement == arData.ID && arData.Time >= a.MasterAchievementTime)
                {
                    a.IsLocked = false;
                    unloackAchivements.Add (new UnloackAchivements(a.ID, a.Name));
                    MyDebug.Log("Achievements::UnlockSubAchievements => Achievement: " + a.ID + " is Unlocked....");
                }
            }
            return unloackAchivements;
        }
    }

    /// <summary>
    /// Plain data for one achievement, written by XmlSerializer as attributes; Achived keeps
    /// Progress within 0–100, and NoAchieves counts completions.
    /// </summary>
    [Serializable]
    public class Achievement
    {
        [XmlAttribute("Name")]
        public string Name;

        [XmlAttribute("ID")]
        public string ID;

        [XmlAttribute("Point", typeof(float))]
        public float Points;

        [XmlAttribute("Progress", typeof(float))]
        public float Progress;

        [XmlAttribute("IsCompleted", typeof(bool))]
        public bool IsCompletedOnce;

        [XmlAttribute("Can Achieve Multipletime", typeof(bool))]
        public bool IsAchieveMultiTime;

        /// <summary>
        /// Achived increments this each time Progress reaches 100 and passes it on as
        /// AchieveReturn.Time, which UnlockSubAchievements compares with each dependent's
        /// MasterAchievementTime.
        /// </summary>
        [XmlAttribute("Achieved Time", typeof(int))]
        public int NoAchieves;

        [XmlAttribute("Locked", typeof(bool))]
        public bool IsLocked;

        /// <summary>
        /// ID of the achievement whose completions unlock this one; SetDefault leaves it empty.
        /// </summary>
        [XmlAttribute("Master Achievement", typeof(string))]
        public string MasterAchievement;

        /// <summary>
        /// Number of master completions needed before this one unlocks; SetDefault makes it 1, so
        /// by default a single completion of the master is enough.
        /// </summary>
        [XmlAttribute("Master Achievement Time", typeof(int))]
        public int MasterAchievementTime;

        /// <summary>
        /// XmlSerializer needs this parameterless form; every other constructor also starts from
        /// SetDefault and then overrides only the fields it takes.
        /// </summary>
        public Achievement()
        {
            SetDefault();
        }

        public Achievement(string id, string name, float points)
        {
            SetDefault();
            Name = name;
            ID = id;
            Points = points;
        }

        public Achievement(string id, string name, float points, bool isMultiTime)
        {
            SetDefault();
            Name = name;
            ID = id;
            Points = points;
            IsAchieveMultiTime = isMultiTime;
        }

        public Achievement(string id, string name, float points, bool isMultiTime, bool isLocked)
        {
            SetDefault();
            Name = name;
            ID = id;
            Points = points;
            IsAchieveMultiTime = isMultiTime;
            IsLocked = isLocked;
        }

        public Achievement(string id, string name, float points, bool isMultiTime, bool isLocked, string masterAchievement, int masterAchievementTtime)
        {
            SetDefault();
            Name = name;
            ID = id;
            Points = points;
            IsAchieveMultiTime = isMultiTime;
            IsLocked = isLocked;
            MasterAchievement = masterAchievement;
            MasterAchievementTime = masterAchievementTtime;
        }

        private void SetDefault()
        {
            Name = string.Empty;
            ID = string.Empty;
            Points = 0f;
            Progress = 0f;
            IsCompletedOnce = false;
            IsAchieveMultiTime = false;
            NoAchieves = 0;
            IsLocked = false;
            MasterAchievement = string.Empty;
            MasterAchievementTime = 1;
        }

        /// <summary>
        /// Treats progress as the new absolute value. A locked achievement, or a completed
        /// non-repeatable one, keeps its state and gets an AchieveReturn with a null ID and Time 0.
        /// </summary>
        public AchieveReturn Achived(float progress)
        {
            if (IsLocked)
            {
                MyDebug.LogError ("Achievement::Achived => Achievement is Locked, you can't Achieve this Achievement right now");
                return new AchieveReturn();
            }
            else if(!IsAchieveMultiTime && IsCompletedOnce)
            {
                MyDebug.LogError("Achievement::Achived => You cant achieve it more-than once...");
                return new AchieveReturn();
            }
            // Reaching 100 marks completion and bumps NoAchieves. A repeatable achievement then
            // restarts at 0, while a one-time achievement stays at 100 and refuses later calls.
            // Example: repeatable, Progress 60, and a report of 50 give 110, clamped to 100, so
            // NoAchieves goes to 1 and Progress back to 0.
            Progress = Mathf.Clamp(progress, 0, 100);
            if (Progress >= 100)
            {
                IsCompletedOnce = true;
                NoAchieves++;
                if (IsAchieveMultiTime)
                    Progress = 0;
            }
            // Returned even when this call did not complete the achievement; it carries the
            // current completion count.
            return new AchieveReturn(ID, NoAchieves);
        }
    }
    /// <summary>
    /// ID and name of one achievement unlocked by UnlockSubAchievements.
    /// </summary>
    public class UnloackAchivements
    {
        public string ID;
        public string Name;
        public UnloackAchivements(){}

        public UnloackAchivements(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }
    /// <summary>
    /// Result of Achived: the achievement ID and its completion count. The parameterless form, with
    /// a null ID and Time 0, marks a refused call.
    /// </summary>
    public class AchieveReturn
    {
        public string ID;
        public int Time;

        public AchieveReturn() { }

        public AchieveReturn(string id, int time)
        {
            ID = id;
            Time = time;
        }
    }
    /// <summary>
    /// Leaderboard class for holding leaderboards and its all score
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Leaderboard)), XmlInclude(typeof(Score))]
    public class Leaderboards
    {
        /// <summary>
        /// XmlSerializer round-trips this public list; board IDs stay unique when boards come in
        /// through Add.
        /// </summary>
        public List<Leaderboard> MyLeaderboards = new List<Leaderboard>();

        /// <summary>
        /// Scratch reference to the board most recently added or looked up; every method that reads
        /// it assigns it first, so it carries nothing between calls.
        /// </summary>
        private Leaderboard lBoard;

        public Leaderboards() { }

        /// <summary>
        /// Add new Leaderboard to list of Leaderboards
        /// </summary>
        /// <param name="leaderboardID">Name of leaderboard</param>
        /// <param name="name">leaderboard Name, just for reference</param>
        /// <param name="maxScores">Max Scores stored per leaderboard</param>
        /// <param name="leaderboardType">type of leaderboard</param>
        /// <param name="shortMethod">Shorting method Ascending/Descending</param>
        public void Add(string leaderboardID, string name, int maxScores, LeaderboardType leaderboardType, ShortMethod shortMethod)
        {
            // A duplicate ID is ignored without a log, keeping the existing board and its scores.
            if (!IsContains(leaderboardID))
            {
                lBoard = new Leaderboard(leaderboardID, name, maxScores, leaderboardType, shortMethod);
                MyLeaderboards.Add(lBoard);
            }
        }

        /// <summary>
        /// Add new Leaderboard to list of Leaderboards
        /// </summary>
        /// <param name="configLeaderboard">list of leaderboard configuration</param>
        public void Add(List<Config.Leaderboard> configLeaderboard)
        {
            // Each config board keeps at most 10 scores. Its type and sort strings go through
            // Enum.Parse, which is case-sensitive and throws ArgumentException on an unknown name,
            // leaving earlier boards already added.
            foreach(Config.Leaderboard cl in configLeaderboard)
            {
                if(!IsContains(cl.LeaderboardID))
                    MyLeaderboards.Add(new Leaderboard(cl.LeaderboardID, cl.RefName, 10, (LeaderboardType)Enum.Parse(typeof(LeaderboardType), cl.LeaderboardType), (ShortMethod)Enum.Parse(typeof(ShortMethod), cl.ShortMethod)));
            }
        }


        /// <summary>
        /// Reports the scores of the user for the specified leaderboard
        /// </summary>
        /// <param name="leaderboardID">leaderboard ID</param>
        /// <param name="userName">user name</param>
        /// <param name="score">score achieved</param>
        public void Report(string leaderboardID, string userName, float score)
        {
            // An unknown ID is logged and the score dropped. Otherwise the board adds, sorts and
            // trims the score, so it can be discarded at once if it ranks below the stored
            // maximum.
            if (IsContains(leaderboardID))
                lBoard = Get(leaderboardID);
            else
            {
                MyDebug.LogError("Leaderboards::Report => leaderboard: " + leaderboardID + " does not exsits..");
                return;
            }

            if (lBoard != null)
                lBoard.AddBestScore(userName, score);
        }

        /// <summary>
        /// Reports the scores of the user for the specified leaderboard
        /// </summary>
        /// <param name="leaderboardID">leaderboard ID</param>
        /// <param name="userName">user name</param>
        /// <param name="timeDuration">time achieved</param>
        public void Report(string leaderboardID, string userName, TimeSpan timeDuration)
        {
            // Same flow as the float overload, but the duration is stored as TimeSpan text and
            // sorted as a time regardless of the board's type.
            if (IsContains(leaderboardID))
                lBoard = Get(leaderboardID);
            else
            {
                MyDebug.LogError("Leaderboards::Report => leaderboard: " + leaderboardID + " does not exsits..");
                return;
            }

            if (lBoard != null)
                lBoard.AddBestTime(userName, timeDuration);
        }

        /// <summary>
        /// returns all scores of the specified leaderboard in two dimension string array 0 calomn for user name and 1 calomn for score 
        /// </summary>
        /// <param name="leaderboardID">leaderboard id</param>
        /// <returns>all user scores</returns>
        public bool GetScores(string leaderboardID, out string[] socreDetail)
        {
            bool result = false;
            // The out array always has two elements: [0] holds the names and [1] the score texts,
            // each entry followed by a newline. An unknown ID leaves both empty and returns false.
            // Example: Ann 50 then Bob 40 give "Ann\nBob\n" and "50\n40\n".
            socreDetail = new string[] { string.Empty, string.Empty };
            if (IsContains(leaderboardID))
            {
                lBoard = Get(leaderboardID);
                lBoard.GetBestScore(out socreDetail);
                result = true;
            }
            else
            {
                MyDebug.LogError("Leaderboards::GetScores => leaderboard: " + leaderboardID + " does not exsits..");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Delete all scores of the specified leaderboard
        /// </summary>
        /// <param name="leaderboardID">leaderboard string</param>
        public void ResetScores(string leaderboardID)
        {
            // Clears only the scores; the board, its type and its limit stay.
            if (IsContains(leaderboardID))
            {
                lBoard = Get(leaderboardID);
                lBoard.ResetScore();
            }
            else
                MyDebug.LogError("Leaderboards::ResetScores => leaderboard: " + leaderboardID + " does not exsits..");
        }

        /// <summary>
        /// Delete scores from all leaderboards
        /// </summary>
        public void ResetAllScores()
        {
            // Keeps every board and empties its score list.
            foreach (Leaderboard lb in MyLeaderboards)
                lb.ResetScore();
        }

        /// <summary>
        /// Get the leaderboard with specified leaderboard ID
        /// </summary>
        /// <param name="leaderboardID">leaderboard string</param>
        /// <returns>Leaderboard</returns>
        private Leaderboard Get(string leaderboardID)
        {
            // Private lookup returning the first board with a matching ID, or null; the public
            // callers check IsContains first, so they never receive null here.
            Leaderboard board = null;
            foreach (Leaderboard lb in MyLeaderboards)
            {
                if (lb.ID == leaderboardID)
                {
                    board = lb;
                    break;
                }
            }
            return board;
        }

        /// <summary>
        /// Determines whether a leaderboard string exists
        /// </summary>
        /// <param name="leaderboardID">leaderboard string</param>
        /// <returns>Return true if the leaderboard string exists</returns>
        private bool IsContains(string leaderboardID)
        {
            // Same case-sensitive linear ID scan as Get, but it returns only whether a match
            // exists.
            bool result = false;
            foreach (Leaderboard lb in MyLeaderboards)
            {
                if (lb.ID == leaderboardID)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Leaderboard class, Holds all scores per leaderboard
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Score))]
    public class Leaderboard
    {
        [XmlAttribute("ID", typeof(string))]
        public string ID;

        [XmlAttribute("Name", typeof(string))]
        public string Name;

        /// <summary>
        /// Maximum entries kept; after each add the sorted list is cut to this length, so 0 keeps
        /// nothing.
        /// </summary>
        [XmlAttribute("MaxScores", typeof(int))]
        public int MaxScoresToStore;

        /// <summary>
        /// Score boards sort by parsing entries as floats, and Time boards by parsing them as
        /// TimeSpans, in SortScore.
        /// </summary>
        [XmlAttribute("Type")]
        public LeaderboardType BoradType;

        /// <summary>
        /// Ascending puts the smallest value first and Descending the largest; the trim keeps the
        /// head of the list.
        /// </summary>
        [XmlAttribute("Short")]
        public ShortMethod ShortSystem;

        /// <summary>
        /// Each entry keeps its value as text, which is parsed again on every sort.
        /// </summary>
        public List<Score> Scores = new List<Score>();

        /// <summary>
        /// XmlSerializer needs this parameterless form.
        /// </summary>
        public Leaderboard() { }

        /// <summary>
        /// The shorter forms chain to the full constructor with an empty name; this one also
        /// defaults to a Score board sorted Ascending.
        /// </summary>
        public Leaderboard(string leaderboardID, int maxNoScoresToStore) : this(leaderboardID, string.Empty, maxNoScoresToStore, LeaderboardType.Score, ShortMethod.Ascending) { }

        public Leaderboard(string leaderboardID, int maxNoScoresToStore, LeaderboardType type, ShortMethod shortMethod)
            : this(leaderboardID, string.Empty, maxNoScoresToStore, type, shortMethod) { }

        public Leaderboard(string leaderboardID, string name, int maxNoScoresToStore, LeaderboardType type, ShortMethod shortMethod)
        {
            Scores = new List<Score>();
            ID = leaderboardID;
            Name = name;
            MaxScoresToStore = maxNoScoresToStore;
            BoradType = type;
            ShortSystem = shortMethod;
        }

        /// <summary>
        /// Sorts by the board's type, then trims; for any other type value only the trim runs.
        /// Example: max 3, Descending, scores 90, 80 and 70, then a new 60: after sorting, 60 is
        /// fourth and is removed.
        /// </summary>
        public void SortScore()
        {
            switch (BoradType)
            {
                case LeaderboardType.Score:
                    ShortBestScore();
                    break;
                case LeaderboardType.Time:
                    ShortBestTime();
                    break;
            }
            RemoveExtraScore(MaxScoresToStore);
        }

        /// <summary>
        /// Add new score to existing list of scores
        /// </summary>
        /// <param name="name">Name of user</param>
        /// <param name="bestScore">score of user</param>
        public void AddBestScore(string name, float bestScore)
        {
            // The float is stored through ToString, which uses the current culture, and the sort
            // reads it back with float.Parse.
            Scores.Add(new Score(name, bestScore.ToString()));
            SortScore();
        }

        /// <summary>
        /// Add new score to existing list of scores
        /// </summary>
        /// <param name="name">Name of user</param>
        /// <param name="bestTime">score of user</param>
        public void AddBestTime(string name, TimeSpan bestTime)
        {
            // TimeSpan.ToString writes the constant format, such as 00:01:30 for 90 seconds, which
            // TimeSpan.Parse in ShortBestTime reads back.
            Scores.Add(new Score(name, bestTime.ToString()));
            // Sorted as times whatever the board type, then trimmed to MaxScoresToStore.
            ShortBestTime();
            RemoveExtraScore(MaxScoresToStore);
        }

        /// <summary>
        /// Delete all scores
        /// </summary>
        public void ResetScore()
        {
            Scores.Clear();
        }

        /// <summary>
        /// Retrun array of all score
        /// </summary>
        public void GetBestScore(out string[] scoreDetail)
        {
            // Concatenates entries in the current list order, which is the sorted order after any
            // add; an empty board yields two empty strings.
            scoreDetail = new string[] { string.Empty, string.Empty };
            foreach (Score log in Scores)
            {
                scoreDetail[0] += log.Name + '\n';
                scoreDetail[1] += log.BestScore + '\n';
            }
        }

        /// <summary>
        /// Short Best Time
        /// </summary>
        private void ShortBestTime()
        {
            // Exchange sort: for each position i it compares every later entry j and swaps when j
            // should come first, so after pass i the best remaining time sits at i. Both strings
            // are parsed on every comparison, so a single unparsable entry makes TimeSpan.Parse
            // throw mid-sort, and the cost grows with the square of the count.
            for (int i = 0; i < Scores.Count; i++)
            {
                for (int j = i + 1; j < Scores.Count; j++)
                {
                    // For a given ShortSystem only one of the two tests can be true; the
                    // comparisons are strict, so two equal times are not swapped with each other.
                    if (ShortSystem == ShortMethod.Descending && TimeSpan.Parse(Scores[i].BestScore) < TimeSpan.Parse(Scores[j].BestScore))
                    {
                        Score tempCash = Scores[i];
                        Scores[i] = Scores[j];
                        Scores[j] = tempCash;
                    }
                    if (ShortSystem == ShortMethod.Ascending && TimeSpan.Parse(Scores[i].BestScore) > TimeSpan.Parse(Scores[j].BestScore))
                    {
                        Score tempCash = Scores[i];
                        Scores[i] = Scores[j];
                        Scores[j] = tempCash;
                    }
                }
            }
        }


        /// <summary>
        /// Remove extra scores from list
        /// </summary>
        /// <param name="maxItemsInList">max score to store</param>
        private void RemoveExtraScore(int maxItemsInList)
        {
            // Keeps the first maxItemsInList entries and drops the tail; a list already within the
            // limit is left as it is.
            if (Scores.Count > maxItemsInList)
                Scores.RemoveRange(maxItemsInList, Scores.Count - maxItemsInList);
        }

        /// <summary>
        /// Short Best Score
        /// </summary>
        private void ShortBestScore()
        {
            // Same exchange sort as ShortBestTime, but it parses with float.Parse. Example,
            // Descending on 40, 90, 60: pass 0 swaps to 90, 40, 60, and pass 1 swaps 40 and 60,
            // giving 90, 60, 40.
            for (int i = 0; i < Scores.Count; i++)
            {
                for (int j = i + 1; j < Scores.Count; j++)
                {
                    if (ShortSystem == ShortMethod.Ascending && float.Parse(Scores[i].BestScore) > float.Parse(Scores[j].BestScore))
                    {
                        Score tempCash = Scores[i];
                        Scores[i] = Scores[j];
                        Scores[j] = tempCash;
                    }
                    if (ShortSystem == ShortMethod.Descending && float.Parse(Scores[i].BestScore) < float.Parse(Scores[j].BestScore))
                    {
                        Score tempCash = Scores[i];
                        Scores[i] = Scores[j];
                        Scores[j] = tempCash;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Score class for holding Leaderboard detail
    /// this will be part of Leaderboard class
    /// </summary>
    [Serializable]
    public class Score
    {
        [XmlAttribute("Name")]
        public string Name;

        /// <summary>
        /// Holds either float text from AddBestScore or TimeSpan text from AddBestTime; the sort
        /// parses it by the board's type, not by how the entry was added.
        /// </summary>
        [XmlAttribute("Value")]
        public string BestScore;

        /// <summary>
        /// XmlSerializer needs this parameterless form.
        /// </summary>
        public Score() { }

        /// <summary>
        /// Create Score data
        /// </summary>
        /// <param name="name">User Name</param>
        /// <param name="bestScore">User achived Best Score</param>
        public Score(string name, string bestScore)
        {
            Name = name;
            BestScore = bestScore;
        }
    }

    [XmlInclude(typeof(Mission))]
    [Serializable]
    public class Missions
    {
        /// <summary>
        /// XmlSerializer round-trips this public list; mission IDs stay unique when missions come
        /// in through Add.
        /// </summary>
        public List<Mission> MyMission = new List<Mission>();

        public Missions() { }

        /// <summary>
        /// Fills the list from config through Add, keeping the first mission for any repeated ID.
        /// </summary>
        public Missions(List<Config.Mission> configMission)
        {
            Add(configMission);
        }

        /// <summary>
        /// Check for avilability of a mission in existing list 
        /// </summary>
        /// <param name="id">mission name</param>
        /// <returns>if exsits return true or false</returns>
        public bool IsContains(string id)
        {
            // Linear, case-sensitive ID scan that stops at the first match.
            bool result = false;
            foreach (Mission a in MyMission)
            {
                if (a.ID == id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Get a mission from existing list
        /// </summary>
        /// <param name="id">mission name</param>
        /// <returns>returns mission object</returns>
        public Mission Get(string id)
        {
            // Null, after an error log, when the ID is missing; otherwise the stored Mission
            // itself, so changes made to it are seen through the list.
            Mission mission = null;
            if (!IsContains(id))
                MyDebug.LogError("Missions::Get => Mission ID: " + id + " not exsits...");
            else
            {
                foreach (Mission a in MyMission)
                {
                    if (a.ID == id)
                    {
                        mission = a;
                        break;
                    }
                }
            }
            return mission;
        }

        /// <summary>
        /// Add Mission to list of missions
        /// </summary>
        /// <param name="configMission">list of mission Config</param>
        public void Add(List<Config.Mission> configMission)
        {
            // Config missions are copied field by field with TargetValue taken as it is, and a
            // repeated ID is skipped without a log.
            foreach (Config.Mission a in configMission)
            {
                if (!IsContains(a.ID))
                    MyMission.Add(new Mission(a.Sequence, a.ID, a.Name, a.TargetValue, a.IsLocked, a.MasterMission));
            }
        }

        /// <summary>
        /// Add Mission to list of missions
        /// </summary>
        /// <param name="sequence">Mission sequence</param>
        /// <param name="id">Mission id</param>
        /// <param name="name">Mission name</param>
        /// <param name="progress">target progress to be completed</param>
        public void Add(int sequence, string id, string name, float progress)
        {
            // A duplicate ID is logged and ignored; the new mission starts unlocked, with an empty
            // master.
            if (!IsContains(id))
                MyMission.Add(new Mission(sequence, id, name, progress));
            else
                MyDebug.LogError("Missions::Get => Mission ID: " + id + " already exsits...");
        }

        /// <summary>
        /// Report progress made to the mission
        /// </summary>
        /// <param name="id">mission id</param>
        /// <param name="progress">progress done in percentage</param>
        public void Report(string id, float progress)
        {
            // Unlike achievements, progress here is a non-negative amount in the mission's own
            // units with no cap of 100; it is added to Progress, and the sum is clamped to
            // TargetValue.
            if (progress < 0)
            {
                MyDebug.LogError("Missions::Get => Invalid Complete percent for mission, allowed only positive value");
                return;
            }

            if (!IsContains(id))
            {
                MyDebug.LogError("Missions::Get => Mission ID: " + id + " does not exsits...");
                return;
            }

            Mission a = Get(id);
            // Example: TargetValue 50, Progress 30 and a report of 30 give 60, which is clamped to
            // 50, and Achived marks the mission completed.
            float dum = a.Progress + progress;
            dum = Mathf.Clamp(dum, 0, a.TargetValue);
            // Achived receives the absolute total; a locked or already completed mission is
            // refused, and the call returns a MissionReturn with a null ID.
            MissionReturn ar = a.Achived(dum);
            // Runs after every report, even refused ones; follow-ups unlock only once the master
            // is completed.
            UnlockSubMission(ar);
        }

        /// <summary>
        /// Unlock the mission after finished the master achievement
        /// </summary>
        /// <param name="arData">masterMission data</param>
        /// <returns>list of unlocked mission</returns>
        public List<UnloackMission> UnlockSubMission(MissionReturn arData)
        {
            // Achived refuses a completed mission, so a master's dependents unlock only on the
            // report that completes it; earlier reports carry the master's ID but fail the
            // IsCompleted test.
            List<UnloackMission> unloackMissions = new List<UnloackMission>();
            foreach (Mission a in MyMission)
            {
                // A follow-up unlocks once its master is completed; a refused report carries a null
                // ID, which names no mission.
                if (a.MasterMission == arData.ID && IsContains(arData.ID) && Get(arData.ID).IsCompleted)
                {
                    a.IsLocked = false;
                    unloackMissions.Add(new UnloackMission(a.ID, a.Name));
                    MyDebug.LogError("Missions::Get => Mission: " + a.ID + " is Unlocked....");
                }
            }
            return unloackMissions;
        }
    }

    /// <summary>
    /// Plain data for one mission, serialized as XML attributes; Achived keeps Progress between 0
    /// and TargetValue.
    /// </summary>
    [Serializable]
    public class Mission
    {
        [XmlAttribute("Sequence", typeof(int))]
        public int Sequence;

        [XmlAttribute("ID", typeof(string))]
        public string ID;

        [XmlAttribute("Name", typeof(string))]
        public string Name;

        [XmlAttribute("Progress", typeof(float))]
        public float Progress;

        [XmlAttribute("Target", typeof(float))]
        public float TargetValue;

        [XmlAttribute("Completed", typeof(bool))]
        public bool IsCompleted;

        [XmlAttribute("Locked", typeof(bool))]
        public bool IsLocked;

        [XmlAttribute("MasterMission", typeof(string))]
        public string MasterMission;

        /// <summary>
        /// XmlSerializer needs this parameterless form; the other constructors also start from
        /// SetDefault.
        /// </summary>
        public Mission(){	SetDefault (); }

        public Mission(int secuence, string id, string name, float target)
        {
            SetDefault();
            Sequence = secuence;
            Name = name;
            ID = id;
            TargetValue = target;
        }

        public Mission(int secuence, string id, string name, float target, bool isLocked)
        {
            SetDefault();
            Sequence = secuence;
            Name = name;
            ID = id;
            TargetValue = target;
            IsLocked = isLocked;
        }

        public Mission(int secuence, string id, string name, float target, bool isLocked, string masterMission)
        {
            SetDefault();
            Sequence = secuence;
            Name = name;
            ID = id;
            TargetValue = target;
            IsLocked = isLocked;
            MasterMission = masterMission;
        }

        /// <summary>
        /// TargetValue defaults to 0, and with a target of 0 the first accepted Achived call clamps
        /// progress to 0 and completes the mission at once.
        /// </summary>
        private void SetDefault()
        {
            Name = string.Empty;
            ID = string.Empty;
            Progress = 0f;
            TargetValue = 0f;
            IsLocked = false;
            MasterMission = string.Empty;
        }

        /// <summary>
        /// Takes the absolute progress; a locked or completed mission keeps its state and gets an
        /// empty MissionReturn.
        /// </summary>
        public MissionReturn Achived(float progress)
        {
            if (IsLocked)
            {
                MyDebug.LogError("Mission::Achived => Mission is Locked, you can't make progress on this Mission right now");
                return new MissionReturn();
            }
            else if (IsCompleted)
            {
                MyDebug.LogError("Mission::Achived => You cant achieve it more-than once...");
                return new MissionReturn();
            }
            // Completion is one-way: once IsCompleted is set, every later call is refused, so
            // Progress stays at TargetValue.
            Progress = Mathf.Clamp(progress, 0, TargetValue);
            if (Progress >= TargetValue)
                IsCompleted = true;
            // Returned whether or not this call completed the mission; UnlockSubMission checks
            // IsCompleted itself.
            return new MissionReturn(ID);
        }
    }

    /// <summary>
    /// ID and name of one mission unlocked by UnlockSubMission.
    /// </summary>
    public class UnloackMission
    {
        public string ID;
        public string Name;
        public UnloackMission() { }

        public UnloackMission(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>
    /// Result of Mission.Achived; the parameterless form leaves ID null to mark a refused call.
    /// </summary>
    public class MissionReturn
    {
        public string ID;

        public MissionReturn() { }

        public MissionReturn(string id)
        {
            ID = id;
        }
    }
}
