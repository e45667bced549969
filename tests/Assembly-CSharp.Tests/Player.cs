using System.IO;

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
}
