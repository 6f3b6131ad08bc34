using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the host, driven as a person would: commands in, screen out.
/// </summary>
public class game : IDisposable
{
    public readonly string prefs;
    readonly StringWriter output = new StringWriter();
    host_session session;

    public game(string prefs = null, RuntimePlatform platform = RuntimePlatform.Android)
    {
        this.prefs = prefs ?? Path.GetTempFileName();
        if (prefs == null) File.Delete(this.prefs);
        UnityEngine.Random.source = new System.Random(7);
        session = new host_session(this.prefs, platform, output);
    }

    // Runs the commands and gives what they printed
    public string run(params string[] lines)
    {
        int mark = output.GetStringBuilder().Length;
        foreach (string line in lines) session.run(line);
        return output.ToString().Substring(mark);
    }

    public string show() { return run("show"); }

    public string scene { get { return engine.loaded_scene; } }

    public T find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

    // The line `show` prints for one object
    public string line(string name)
    {
        foreach (string l in show().Split('\n')) if (l.StartsWith(name + ":")) return l.Trim();
        return null;
    }

    // The world y that `show` prints at the end of one object's line
    public float y(string name)
    {
        string l = line(name);
        return float.Parse(l.Substring(l.LastIndexOf(',') + 1));
    }

    public void Dispose() { }
}
