/*
 * Runs the game headlessly from text commands: it registers scene 0's builder, loads the scene and
 * steps one frame, then turns each command line into input, a message or a button click followed
 * by a frame, and can print the live scene as text. Scene.Buttons is filled while the scene is
 * built, and both clicks and the printout read from that table.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using com.unity3d.player;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The host's part: loads scene 0, runs frames and feeds the typed commands to it.</summary>
public static class Game
{
    public static void Load()
    {
        SceneManager.AddScene(0, Scene.Build);
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    /// <summary>Runs one command line and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Anything after '#' is dropped, and repeated spaces give no empty words, so 'press 100
        // 200 # tap' yields press, 100, 200.
        var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // Invariant culture makes '0.5' parse the same on every locale.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "wait":
                // Seconds are rounded to a whole number of frames, and the loop stops early on
                // quit; no extra frame follows.
                for (int i = (int)Math.Round(Number(1) / Host.FrameTime); i > 0 && !Host.HasQuit; i--) Host.Frame();
                return "";
            case "press": Host.Press(Number(1), Number(2)); break;
            case "drag": Host.Drag(Number(1), Number(2)); break;
            case "release": Host.Release(); break;
            case "key": Host.Key(Enum.Parse<KeyCode>(words[1])); break;
            case "send": UnityPlayer.UnitySendMessage(words[1], words[2], words[3]); break;
            case "click":
                if (!Scene.Buttons.TryGetValue(words[1], out var button)) return "no button " + words[1];
                // A button under any inactive parent counts as hidden.
                if (!button.button.activeInHierarchy) return words[1] + " is not shown and can't be pressed";
                button.onClick();
                break;
            case "show": return Show();
            default: return "unknown command: " + line;
        }
        // Each acting command gets one frame so that its effect lands before the next line.
        Host.Frame();
        return "";
    }

    /// <summary>What the screen shows: ship, asteroids and props, then the canvas and its buttons.</summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (var tag in new[] { "Player", "Enemy", "Prop" })
            foreach (var go in GameObject.FindGameObjectsWithTag(tag))
                screen.AppendLine(tag + " " + go.name + " " + go.transform.position
                    + (tag == "Enemy" ? " " + go.GetComponentsInChildren<TextMeshProUGUI>()[0].text : ""));
        var canvas = GameObject.Find("MyCanvas");
        foreach (var text in canvas.GetComponentsInChildren<TextMeshProUGUI>()) screen.AppendLine(text.name + ": " + text.text);
        foreach (var slider in canvas.GetComponentsInChildren<Slider>()) screen.AppendLine(slider.name + ": " + slider.value.ToString("0.00"));
        foreach (var time in canvas.GetComponentsInChildren<UIPropTime>()) screen.AppendLine(time.name + ": " + time.Logo.fillAmount.ToString("0.00"));
        screen.AppendLine("buttons: " + string.Join(" ", Scene.Buttons.Where(b => b.Value.button.activeInHierarchy).Select(b => b.Key)));
        return screen.ToString();
    }
}
