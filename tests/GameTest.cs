using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean stand-in with the game's scenes registered and a new GameManager.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        NewGameManager();
        BW_pindahground.DiAtas = false;
        Scenes.PromoUrl = null;
        Scenes.Register();
    }

    /// <summary>As on a later launch: the next GameManager.instance is made anew.</summary>
    protected static void NewGameManager()
    {
        typeof(GameManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }

    /// <summary>Level1 opened at that spawn, one frame run; returns the deer.</summary>
    protected static PlayerController Level(int spawn = 2)
    {
        GameManager.instance.SetSceneToLoad("Level1", spawn);
        Host.Load("Level1");
        Host.Frame();
        return Object.FindObjectOfType<PlayerController>();
    }

    protected static GameObject Obj(string name, float x, float y, float width = 1, float height = 1, bool trigger = true)
    {
        GameObject go = Scenes.Obj(name, x, y);
        Scenes.Box(go, width, height, trigger);
        return go;
    }

    protected static void Move(Component c, float x, float y) { c.transform.position = new Vector2(x, y); }

    protected static bool Fired(Component c, string name) { return c.GetComponent<Animator>().GetBool(name); }
}
