// The start: does what Unity does for this game. Loads StartScene, runs frames (60 a second of game time) and reads the
// player's clicks and keys as typed lines (see Commands).
using System;

public static class Program
{
    public static int Main()
    {
        Commands.boot();
        bool bAnyInput = false;
        string sLine;
        while (!Commands.Quit && (sLine = Console.ReadLine()) != null)
        {
            if (sLine.Trim().Length == 0 || sLine.TrimStart().StartsWith("#")) continue;
            bAnyInput = true;
            Commands.execute(sLine, Console.Out);
        }
        if (!bAnyInput && !Commands.Quit)
        {
            // no input: play the splash and show the main menu
            Commands.execute("wait 12", Console.Out);
            Commands.execute("show", Console.Out);
        }
        return 0;
    }
}
