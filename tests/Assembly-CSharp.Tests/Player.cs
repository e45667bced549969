using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the game's state is global (as in Unity): tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The player's typed lines, played through the start's commands as `dotnet run --project start` reads them.
static class Player
{
    /// <summary>Runs the lines in order; returns what they printed (what `show` read).</summary>
    public static string play(params string[] asLines)
    {
        StringWriter kOut = new StringWriter();
        foreach (string s in asLines) Commands.execute(s, kOut);
        return kOut.ToString();
    }

    /// <summary>A fresh start (no PlayerPrefs), the endless game's settings opened from the menu, then the lines (settings,
    /// onStart, ...); returns what they printed.</summary>
    public static string newEndlessGame(params string[] asLines)
    {
        PlayerPrefs.DeleteAll();
        Commands.boot();
        return play(new[] { "key Space", "call MainMenuScripts onShowGamePanel 2", "call MainMenuScripts onBtnGameMenu_New" }.Concat(asLines).ToArray());
    }

    /// <summary>A new endless game (easy) whose start year is that many steps on from 1980, on the map; then the lines.</summary>
    public static void newGame(int nStartYearSteps, params string[] asLines)
    {
        newEndlessGame(new[] { "call GameSettings onStartYear " + nStartYearSteps, "call GameSettings onStart" }.Concat(asLines).ToArray());
    }

    /// <summary>A game of 1980 reaches the year (a start year from then on), then a new endless game of that year (its start year
    /// steps), on the map; then the lines.</summary>
    public static GameData newGameIn(int nYear, int nStartYearSteps, params string[] asLines)
    {
        newGame(0);
        play("call GameManager archiveYear " + nYear);
        newGame(nStartYearSteps, asLines);
        Assert.Equal(nYear, Timeline.Instance.Year);
        return GameData.Instance;
    }
}
