// Stand-in for the Steam client library (Steamworks.NET and the SteamManager script): not Steam. The client counts as
// present; achievements are kept in memory for the run and announced on the console when unlocked.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static void RunCallbacks() { }
    }

    public static class SteamUserStats
    {
        private static readonly HashSet<string> s_akAchieved = new HashSet<string>();
        private static readonly HashSet<string> s_akPending = new HashSet<string>();
        public static bool GetAchievement(string sName, out bool bAchieved)
        {
            bAchieved = s_akAchieved.Contains(sName) || s_akPending.Contains(sName);
            return true;
        }
        public static bool SetAchievement(string sName) { s_akPending.Add(sName); return true; }
        /// <summary>Stores the set achievements; each new one is announced, as Steam's overlay does.</summary>
        public static bool StoreStats()
        {
            foreach (string s in s_akPending)
                if (s_akAchieved.Add(s)) Console.WriteLine("Steam: achievement unlocked: " + s);
            s_akPending.Clear();
            return true;
        }
        /// <summary>Forgets the achievements (the start's boot: a new run).</summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            s_akPending.Clear();
            if (bAchievementsToo) s_akAchieved.Clear();
            return true;
        }
    }
}

public static class SteamManager
{
    public static bool Initialized { get { return true; } }
}
