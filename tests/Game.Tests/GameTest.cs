using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and commands, from empty saved values.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Host.quit = false;
        LorroFenAdManager.Instance = new LorroFenAdManager();
        PlayerData.Instance = new PlayerData();
        Console.SetOut(output);
        Scenes.Install();
    }

    /// <summary>What the game and the stand-ins reported.</summary>
    protected string Output => output.ToString();

    protected int Count(string report) => Output.Split('\n').Count(line => line.Trim() == report);

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
            Assert.True(Program.Run(line), line);
    }

    protected void Load(int scene)
    {
        Host.Load(scene);
        Run("wait 0.1");
    }

    /// <summary>The level scene on the given level, past the very first level load.</summary>
    protected void Level(int level)
    {
        Run("pref ToLevel " + level);
        Load(2);
    }

    protected GameObject Find(string path) => Host.Find(path, true);

    protected string Show(string path) => Program.Describe(Find(path));
}
