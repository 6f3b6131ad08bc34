/*
 * Reads --prefs PATH and --platform windows from the arguments, defaulting to playerprefs.txt and
 * Android, then passes each line of standard input to one host_session until input ends.
 */
using System;
using UnityEngine;

/// <summary>
/// Reads commands, one a line, from standard input until it ends.
/// </summary>
public static class program
{
    public static void Main(string[] args)
    {
        string prefs = "playerprefs.txt";
        RuntimePlatform platform = RuntimePlatform.Android;
        // A flag in last place has no value after it and is ignored.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            if (args[i] == "--platform" && args[i + 1] == "windows") platform = RuntimePlatform.WindowsPlayer;
        }
        host_session session = new host_session(prefs, platform, Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            session.run(line);
        }
    }
}
