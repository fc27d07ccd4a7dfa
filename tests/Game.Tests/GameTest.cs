/*
 * Base for the game's tests: each instance points GAME_DATA_DIR at a new temporary folder so prefs
 * are kept there, captures console output and builds a Host; Dispose restores the console and
 * deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh game through the host, with empty prefs in a temporary folder and the log captured.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    protected readonly Host host;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", folder);
        Console.SetOut(log);
        host = new Host();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    protected string Log => log.ToString();

    /// <summary>
    /// Counts whole log lines equal to the text once trailing spaces and carriage returns are
    /// trimmed, so Windows line endings still match.
    /// </summary>
    protected int Count(string line) => Log.Split('\n').Count(l => l.TrimEnd() == line);

    protected static T Live<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static GameManager.GameState Top => GameManager.Instance.Stack_Peek;

    protected static AudioSource Sfx => SoundManager.Instance.OneShotSfx;
}
