using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh as the example host does: the first scene, whose EventManager
// loads MainMenu. What the game prints is kept in Output.
public abstract class GameTest : IDisposable {
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    /// <summary>
    /// Clear comes first and output is captured before Start is built, so the whole run lands in
    /// Output. Scenes must be set before the first frame, which loads MainMenu by name.
    /// </summary>
    protected GameTest()
    {
        Engine.Clear();
        Console.SetOut(output);
        Engine.Scenes = Scenes.List;
        Engine.Scenes[0].build();
        Engine.Frame();
    }

    /// <summary>
    /// Restores the console taken at construction.
    /// </summary>
    public void Dispose() => Console.SetOut(console);

    protected string Output => output.ToString();

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(keys);
    }

    // Runs frames until the condition holds; false if it never does.
    protected static bool Until(Func<bool> condition, int maxFrames = 600)
    {
        // Checked before each frame, so a condition already true costs no frame.
        for (int i = 0; i < maxFrames && !condition(); i++)
            Engine.Frame();
        // Checked once more so the last frame's result counts.
        return condition();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static Transform Player => Find("PlayerOne").transform;
    protected static DamageController PlayerHealth => Find("PlayerOne").GetComponentInChildren<DamageController>();
    protected static Animator PlayerAnimator => Find("PlayerOne").GetComponentInChildren<Animator>();
    protected static string[] Sounds => Find("AudioController").GetComponent<AudioSource>().Played.Select(p => p.clip).ToArray();

    // A rabbit from the level's rabbit asset, cloned under Enemies as EnemySpawner does.
    protected static GameObject Spawn(float x, float z)
    {
        // Enemies sits at the origin, so the local x and z set below are world positions too.
        var rabbit = UnityEngine.Object.Instantiate(Scenes.Rabbit, Find("Enemies").transform);
        rabbit.transform.SetPosX(x);
        rabbit.transform.SetPosZ(z);
        return rabbit;
    }
}
