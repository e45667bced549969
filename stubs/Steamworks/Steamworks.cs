// Stand-in for the Steam client library (Steamworks.NET and the SteamManager script): not Steam. The client counts as
// present; achievements are kept in memory for the run.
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
        public static bool StoreStats()
        {
            s_akAchieved.UnionWith(s_akPending);
            s_akPending.Clear();
            return true;
        }
    }
}

public static class SteamManager
{
    public static bool Initialized { get { return true; } }
}
