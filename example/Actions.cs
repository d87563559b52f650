/*
 * Drives the running game from text commands, one line per call. Run splits each line into an
 * action name, a target object name and the rest, echoes the line, then sends a message, presses a
 * key, steps frames, loads a scene or prints state. Objects are looked up through Find, which
 * reports a miss and returns null, so an action on a missing object does nothing further. The tap
 * and load actions end with Frame, so the next command sees the scene after one frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// What a player does, one action a line: tap, key, wait, hit, drag, notify, load, show, prefs.
/// </summary>
public static class Actions
{
    public static void Run(string line)
    {
        // The line splits into at most three parts, and the third keeps the rest of the line with
        // its spaces: 'tap Button OnPress a b' gives target Button and rest 'OnPress a b'. Blank
        // lines and lines starting with # return here.
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        Console.WriteLine("> " + line.Trim());
        string target = words.Length > 1 ? words[1] : null, rest = words.Length > 2 ? words[2] : null;
        switch (words[0])
        {
            case "tap":
                // The rest names the message and its single string argument: 'OnPress a b' sends
                // OnPress with 'a b', and an empty rest sends OnClick with null.
                var call = rest?.Split(' ', 2);
                Find(target)?.SendMessage(call?[0] ?? "OnClick", call?.ElementAtOrDefault(1));
                Frame();
                break;
            case "key":
                // Enum.Parse throws if the name isn't a KeyCode or the target is missing; one
                // frame then runs so the press is seen.
                Host.PressKey(Enum.Parse<KeyCode>(target));
                Host.Step(Game.FrameTime);
                break;
            case "wait":
                // Steps whole frames, and subtracting half a frame rounds to the nearest count:
                // 'wait 1' stops once t passes 0.983 after 30 steps, and a zero or negative time
                // runs none.
                for (float t = 0; t < Number(target) - Game.FrameTime / 2; t += Game.FrameTime)
                {
                    Host.Step(Game.FrameTime);
                }
                break;
            case "hit":
                // A temporary object carries the tag from the rest of the line; its new collider
                // is the OnTriggerEnter2D argument, and the object is destroyed afterwards.
                var other = new GameObject("Hit") { tag = rest };
                Find(target)?.SendMessage("OnTriggerEnter2D", other.AddComponent<BoxCollider2D>());
                UnityEngine.Object.Destroy(other);
                break;
            case "drag":
                Host.Catch(() => Find(target)?.GetComponent<UIScrollView>().DragTo(new Vector3(Number(rest), 0)));
                break;
            case "notify":
                OneSignal.DeliverNotification(string.Join(" ", words.Skip(1)), null, true);
                break;
            case "load":
                Application.LoadLevel(target);
                Frame();
                break;
            case "show":
                // With no target, every active root is printed; a named target that isn't found
                // prints nothing more.
                foreach (var root in target == null ? Host.Roots.Where(r => r.activeSelf) : new[] { Find(target) }.Where(g => g != null))
                {
                    Show(root, "");
                }
                break;
            case "prefs":
                foreach (var pair in PlayerPrefs.Entries)
                {
                    Console.WriteLine(pair.Key + " = " + pair.Value);
                }
                break;
            default:
                Console.WriteLine("unknown action: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// A scene the action loaded is built at once, then one frame runs, so its Start has run.
    /// </summary>
    static void Frame()
    {
        Host.ApplyPendingLoad();
        Host.Step(Game.FrameTime);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so objects that Game builds inactive can't be
        // targeted until they are turned on.
        var go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine("no active object named " + name);
        }
        return go;
    }

    /// <summary>
    /// One line an active object: its name, where it is when not at its origin, and what it shows.
    /// </summary>
    static void Show(GameObject go, string indent)
    {
        var line = indent + go.name;
        var p = go.transform.localPosition;
        if (p != Vector3.zero)
        {
            line += " at " + p;
        }
        line += go.GetComponent<UILabel>() is UILabel label ? " label=\"" + label.text + "\"" : "";
        line += go.GetComponent<tk2dTextMesh>() is tk2dTextMesh mesh ? " text=\"" + mesh.text + "\"" : "";
        // fill is printed only below 1, with two decimals: 0.4 prints fill=0.40.
        line += go.GetComponent<UISprite>() is UISprite sprite ? " sprite=" + sprite.spriteName + (sprite.fillAmount < 1 ? " fill=" + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") : "";
        line += go.GetComponent<UITexture>()?.mainTexture is Texture texture ? " texture=" + texture.name : "";
        Console.WriteLine(line);
        // Children are listed in order, two more spaces deep per level; inactive children and
        // everything under them are skipped.
        for (int i = 0; i < go.transform.childCount; i++)
        {
            var child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                Show(child, indent + "  ");
            }
        }
    }
}
