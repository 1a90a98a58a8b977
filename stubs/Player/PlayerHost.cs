// Stand-in for the Unity player: runs frames on game time and turns a person's commands into clicks,
// toggles, typing and touches on the game's windows.
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using BDFramework.UFlux;
using ETHotfix;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public class PlayerHost
    {
        public const float FrameTime = 1f / 30f;

        public void Start(GameSettings settings)
        {
            // The engine's loop (and its main-thread context) runs before the game starts.
            EngineLoop.Tick(0);
            Init.Start(settings);
        }

        /// <summary>Runs S seconds of game time, pumping the network between frames (a frame lets the network run for 5 ms).</summary>
        public void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime)
            {
                Thread.Sleep(5);
                Init.Update(FrameTime);
            }
        }

        public string Run(string line)
        {
            try
            {
                return Execute(line);
            }
            catch (Exception e)
            {
                return "Exception: " + e + "\n";
            }
        }

        private string Execute(string line)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            // A click or show PATH may hold spaces (e.g. "Down/Scroll View/...").
            string path = words.Length > 2 ? words[1] + " " + words[2] : words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "wait":
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return "";
                case "click":
                    Button button = Visible(path)?.GetComponent<Button>();
                    if (button == null)
                    {
                        return "not clickable: " + path + "\n";
                    }
                    // Unlike a real click in Unity, which does nothing on a Button that is
                    // disabled or not interactable, this calls onClick for any Button whose object
                    // is active in the hierarchy.
                    button.onClick.Invoke();
                    return "";
                case "toggle":
                    Toggle toggle = Visible(words[1])?.GetComponent<Toggle>();
                    if (toggle == null)
                    {
                        return "not a visible toggle: " + words[1] + "\n";
                    }
                    // A click in Unity flips a Toggle only when it is interactable, while this
                    // sets isOn directly: "on" turns it on, and any other word or none turns it
                    // off.
                    toggle.isOn = words.Length > 2 && words[2] == "on";
                    return "";
                case "input":
                    InputField field = Visible(words[1])?.GetComponent<InputField>();
                    if (field == null)
                    {
                        return "not a visible input: " + words[1] + "\n";
                    }
                    field.text = words.Length > 2 ? words[2] : "";
                    return "";
                case "touch":
                    if (words.Length > 1 && words[1] == "up")
                    {
                        Lean.Touch.LeanTouch.SimulateFingerUp();
                    }
                    else if (words.Length > 2 && words[1] == "move")
                    {
                        string[] delta = words[2].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        Lean.Touch.LeanTouch.SimulateFingerMove(new Vector3(float.Parse(delta[0], CultureInfo.InvariantCulture), float.Parse(delta[1], CultureInfo.InvariantCulture), 0));
                    }
                    else
                    {
                        Lean.Touch.LeanTouch.SimulateFingerDown();
                    }
                    return "";
                case "show":
                    Transform root = path != null ? UIManager.Inst.UIRoot.Find(path) : UIManager.Inst.UIRoot;
                    StringBuilder sb = new StringBuilder();
                    if (root != null)
                    {
                        Show(root, path ?? "", sb);
                    }
                    return sb.ToString();
                default:
                    return "unknown command: " + words[0] + "\n";
            }
        }

        /// <summary>The object at PATH under the UI root, if a person can see it.</summary>
        private static Transform Visible(string path)
        {
            Transform t = UIManager.Inst.UIRoot.Find(path);
            return t != null && t.gameObject.activeInHierarchy ? t : null;
        }

        private static void Show(Transform t, string path, StringBuilder sb)
        {
            // activeInHierarchy: a PATH inside a closed window shows nothing.
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (UnityEngine.Component c in t.gameObject.GetComponents<UnityEngine.Component>())
            {
                string text = (c as Text)?.text ?? (c as TMPro.TMP_Text)?.text;
                if (!string.IsNullOrEmpty(text))
                {
                    sb.Append(path).Append(": ").Append(text.Replace("\n", " ")).Append('\n');
                }
                else if (c is Button || c is Toggle || c is InputField)
                {
                    // The art is missing, so a person sees a control by its path.
                    sb.Append(path).Append(" [").Append(c.GetType().Name).Append(c is Toggle toggle ? (toggle.isOn ? " on" : " off") : "").Append("]\n");
                }
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                Show(child, path.Length == 0 ? child.name : path + "/" + child.name, sb);
            }
        }
    }
}
