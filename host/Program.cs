// The start: plays Unity's part. It builds the Loading scene, then runs the typed commands, one a
// line on standard input, 60 frames to a second of play.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The free edition is chosen when "--free" appears anywhere in the arguments. The
        // preferences file comes from PLAYERPREFS_FILE, or PlayerPrefs.txt in the working
        // directory when that variable is unset.
        Boot(Array.IndexOf(args, "--free") >= 0, Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt");
        // Commands run until standard input ends or a command sets Application.quit.
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    /// <summary>Opens the preferences file and loads the Loading scene of the paid or free edition.</summary>
    public static void Boot(bool free, string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        Application.quit = false;
        Time.timeScale = 1;
        Scenes.free = free;
        EngineLoop.builder = Scenes.Build;
        EngineLoop.Load("Loading");
    }

    public static void Command(string line)
    {
        // The split makes at most three parts, so the last word keeps its spaces: "type
        // LabelPlayerName Ann Lee" gives the name "LabelPlayerName" and the text "Ann Lee".
        string[] word = line.Trim().Split(' ', 3);
        string arg = word.Length > 1 ? word[1] : "";
        switch (word[0])
        {
            case "wait":
                // Seconds become frames at 60 a second: "wait 1.5" runs 90 frames and "wait 0.01"
                // rounds to 1. A quit during the wait ends the loop early.
                int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60);
                for (int i = 0; i < frames && !Application.quit; i++) EngineLoop.Frame();
                break;
            case "tap":
                // Only an active object with an enabled BoxCollider counts as tappable. The first
                // such object with the name in GameObject.all gets OnClick, which a
                // UIButtonMessage on it turns into its message.
                GameObject button = GameObject.all.Find(g => g.name == arg && g.activeInHierarchy && g.GetComponent<BoxCollider>() && g.GetComponent<BoxCollider>().enabled);
                if (button) button.SendMessage("OnClick");
                else Console.WriteLine("no button " + arg);
                break;
            case "drag":
                // The drag reaches the Player's UIDragObject, which moves its target, not the
                // Player itself. The move is along x only and has no effect while the drag object
                // is disabled.
                UIDragObject drag = GameObject.Find("Player") ? GameObject.Find("Player").GetComponent<UIDragObject>() : null;
                if (drag && drag.enabled) drag.Drag(new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0));
                break;
            case "slide":
                GameObject slider = GameObject.Find("Slider");
                // The slider clamps the value to 0..1 and reports it to its receiver only when the
                // value changes.
                if (slider) slider.GetComponent<UISlider>().sliderValue = float.Parse(arg, CultureInfo.InvariantCulture);
                break;
            case "type":
                GameObject field = GameObject.Find(arg);
                if (field && word.Length > 2) field.GetComponent<UILabel>().text = word[2];
                break;
            case "back":
                // One frame runs right after the flag is set, so the scripts' updates in that
                // frame can react to the press.
                Input.back = true;
                EngineLoop.Frame();
                break;
            case "leave":
                // The loop walks a copy of the list, so handlers that add or remove objects don't
                // disturb it.
                foreach (GameObject g in GameObject.all.ToArray()) if (g.activeInHierarchy) g.Broadcast("OnApplicationPause", true);
                break;
            case "look":
                foreach (GameObject g in GameObject.all)
                {
                    if (!g.activeInHierarchy) continue;
                    // Labels print their text; sprites print their sprite name and their screen
                    // position.
                    if (g.GetComponent<UILabel>()) Console.WriteLine(g.name + ": " + g.GetComponent<UILabel>().text);
                    else if (g.GetComponent<UISlicedSprite>())
                    {
                        // Where it is on the screen, in pixels from the centre (the root is 2/800 to a pixel).
                        Vector3 at = g.transform.position * 400f;
                        // For example, the Player at local (0, -280) under the root has world y
                        // -0.7, which prints as 0,-280.
                        Console.WriteLine(g.name + ": [" + g.GetComponent<UISlicedSprite>().spriteName + "] at " + Math.Round(at.x) + "," + Math.Round(at.y));
                    }
                }
                break;
            case "quit":
                Application.quit = true;
                break;
            // A blank line does nothing.
            case "":
                break;
            default:
                // Any unknown command prints this usage line.
                Console.WriteLine("commands: wait S, tap NAME, drag DX, slide V, type NAME TEXT, back, leave, look, quit");
                break;
        }
    }
}
