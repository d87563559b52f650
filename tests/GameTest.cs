using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh from the start's own boot and acts through its actions.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Game.Boot();
    }

    protected static void Do(params string[] actions)
    {
        foreach (var action in actions)
        {
            Actions.Run(action);
        }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Label(string path)
    {
        return Child(path).GetComponent<UILabel>().text;
    }

    protected static string Sprite(string path)
    {
        return Child(path).GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// An active object by "Parent/Child/..." path from a named active object.
    /// </summary>
    protected static GameObject Child(string path)
    {
        var names = path.Split('/');
        var t = Find(names[0]).transform;
        foreach (var name in names.Skip(1))
        {
            t = t.Find(name);
        }
        return t.gameObject;
    }

    protected static bool Logged(string text)
    {
        return Host.Logs.Any(l => l.Contains(text));
    }

    protected static void ToMenu()
    {
        Do("tap Loading GotoMenu");
    }

    /// <summary>
    /// Plays into a level from the map, with that level unlocked.
    /// </summary>
    protected static void ToLevel(int world, int level)
    {
        ToMenu();
        PlayerPrefs.SetInt("maxWorld", world);
        PlayerPrefs.SetInt("unlocked" + world, level);
        Do("tap Menu OnClickPlay", "tap World" + world + " OnClick", "wait 1", "tap Level" + level + " OnClick");
    }
}
