// The host's part (stand-in for Unity, not Unity): registers the scenes and Resources, loads scene 0, runs
// frames and feeds what the user types, one command a line, until quit or the end of input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Engine.dataFolder = "save";
        Scenes.Register();
        // Called outside any frame, so Engine.LoadScene builds scene 0 at once and wakes its
        // objects before the first command is read.
        SceneManager.LoadScene(0);
        string line;
        // Each line is trimmed and split into at most two parts, the command and the rest: "touch
        // 120 300" gives "touch" and "120 300", and a blank line gives an empty array.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries));
        // Application.Quit sets Engine.quit, so it runs here only when input ran out before a quit
        // command.
        if (!Engine.quit) Application.Quit();
    }

    static void Run(string[] command)
    {
        string arg = command.Length > 1 ? command[1] : "";
        switch (command.Length == 0 ? "" : command[0])
        {
            case "": return;
            case "wait":
                // A missing or non-numeric argument breaks out of the switch to the
                // unknown-command message instead of returning.
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) break;
                // Seconds become frames at 60 per second, rounded: "wait 0.5" runs 30 frames and
                // "wait 0.01" rounds 0.6 up to 1; a quit ends the loop early.
                for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Engine.Frame();
                return;
            case "touch":
                string[] xy = arg.Split(' ');
                if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) break;
                // The touch is only stored here; the frame that follows reads it and clears it at
                // its end.
                Engine.Touch(x, y);
                Engine.Frame();
                return;
            case "click":
                Click(arg);
                return;
            case "key":
                if (arg != "escape") break;
                Engine.Press(KeyCode.Escape);
                Engine.Frame();
                return;
            case "background":
            case "foreground":
                Engine.SendAll("OnApplicationPause", command[0] == "background");
                return;
            case "show":
                foreach (Text text in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
                    Console.WriteLine(PathOf(text.transform) + ": " + text.text.Replace("\n", " "));
                return;
            case "quit":
                Application.Quit();
                return;
        }
        Console.WriteLine("unknown command: " + string.Join(" ", command));
    }

    /// <summary>A pointer click on the object at path: the nearest click handler on it or above it takes it.</summary>
    public static void Click(string path)
    {
        GameObject target = GameObject.Find(path);
        if (target == null)
        {
            Console.WriteLine("no active object at " + path);
            return;
        }
        // Walks up from the target toward the root; only the first component that handles clicks
        // gets the click, and the break also ends the climb when that handler throws.
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            IPointerClickHandler handler = t.GetComponent<IPointerClickHandler>();
            if (handler == null) continue;
            try { handler.OnPointerClick(new PointerEventData()); }
            catch (Exception e) { Debug.LogException(e); }
            break;
        }
        // A frame runs even when nothing handled the click, so any destruction the handler queued
        // is carried out.
        Engine.Frame();
    }

    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
