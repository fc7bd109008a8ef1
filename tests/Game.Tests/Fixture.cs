// The one fixture the tests share: a fresh engine stand-in with its own save folder, the host's scene
// builder on every load, and a few short helpers to build objects and run frames.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fixture : System.IDisposable
{
    protected readonly string dir = Directory.CreateTempSubdirectory().FullName;
    protected string SaveFile => Path.Combine(dir, "Info.tnl");

    protected Fixture()
    {
        Host.Reset();
        Application.persistentDataPath = dir;
        SceneManager.sceneLoaded += SceneBuilder.Build;
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(dir, true);
    }

    protected static GameObject Obj(string name) => SceneBuilder.Obj(name);

    protected static T Add<T>(string name = null) where T : Component, new() => Obj(name ?? typeof(T).Name).AddComponent<T>();
    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static GameObject Get(string name) => GameObject.Find(name);
    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>A kept GameManager, then the scene loaded as the host loads it and one frame run.</summary>
    protected static GameManager Load(string scene)
    {
        var manager = GameManager.manager ? GameManager.manager : Add<GameManager>();
        SceneManager.LoadScene(scene);
        Host.Frame();
        return manager;
    }

    /// <summary>Runs frames until an asynchronous load has ended.</summary>
    protected static void Settle() => Host.Run(0.1f);

    protected static void Press(string name, string handler, object value = null) => Get(name).SendMessage(handler, value);
    protected static PlayerMovementScript Player => Find<PlayerMovementScript>();
    protected static LevelManager Level => Find<LevelManager>();

    protected static void Place(Component c, float x, float y)
    {
        c.transform.position = new Vector3(x, y);
        Host.Frame();
    }

    protected static bool Shown(string name) => Get(name) is GameObject g && g.activeInHierarchy;

    /// <summary>The hammer animation: its make event, the hammer out for a few frames, its sound events.</summary>
    protected static void Hammer()
    {
        Press("Controls", "HammerButton");
        Press("Player", "Hammering", 3);
        Get("Hammer").SetActive(true);
        Host.Run(0.05f);
        Press("Player", "Hammering", 1);
        Press("Player", "Hammering", 2);
        Get("Hammer").SetActive(false);
    }
}
