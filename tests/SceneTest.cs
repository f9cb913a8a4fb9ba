using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its managers in static fields, as Unity scripts do, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts every test with no game info or texts awake and the console captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter console = new StringWriter();
    private readonly TextWriter originalConsole = Console.Out;

    protected SceneTest()
    {
        GameInfoContainer.instance = null;
        TextManager.instance = null;
        Console.SetOut(console);
    }

    public virtual void Dispose()
    {
        Console.SetOut(originalConsole);
    }

    protected static Player PlayerNamed(string name)
    {
        for (int id = 1; ; id++)
        {
            if (GameInfoContainer.instance.GetPlayerWithId(id).name == name)
            {
                return GameInfoContainer.instance.GetPlayerWithId(id);
            }
        }
    }
}
