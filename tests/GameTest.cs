using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game from its own, empty data folder and plays it through the example host.</summary>
public abstract class GameTest : System.IDisposable
{
    protected GameTest()
    {
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
    }

    public void Dispose() => Directory.Delete(Application.dataPath, true);

    protected static string Do(params string[] commands) => string.Concat(commands.Select(Host.Do));

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Find(name).activeInHierarchy;

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
}
