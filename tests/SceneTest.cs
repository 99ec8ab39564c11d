global using UnityEngine;
global using Xunit;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program anew, with nothing saved, and loads its scene as the example does.
public abstract class SceneTest
{
    protected SceneTest()
    {
        File.Delete(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
        Engine.Restart();
    }

    protected static void Load(string scene, int frames = 1)
    {
        Scenes.Load(scene);
        Frames(frames);
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    // What a button's message does: the named method of the component, private or not.
    protected static void Send(Component c, string message) =>
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(c, null);

    protected static string Log(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(old); }
        return log.ToString();
    }
}
