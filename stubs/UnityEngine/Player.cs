// Stand-in for the host's part of the engine: runs the frames and takes typed commands, one a line:
//   wait SECONDS     runs that much game time in frames
//   tap NAME         clicks the interactable button on the active object whose path ends with NAME
//                    (a button moved off the screen can't be tapped)
//   type NAME TEXT   sets the text of that input field
//   screen           prints every active text as "path: text", the buttons that can be tapped now,
//                    then the OnGUI labels
//   quit             OnApplicationQuit on every behaviour, then the program ends (so does the end
//                    of input)
// Tests drive the same player through its methods and Reset it between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Errors and exceptions logged since the last Reset.</summary>
        public static IReadOnlyList<string> Errors { get { return Debug.errors; } }

        /// <summary>Shows the first frame, then takes the commands until quit or the end of input.</summary>
        public static void Run(TextReader input)
        {
            Scene.Frame();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                var parts = line.Trim().Split(new[] { ' ' }, 2);
                string arg = parts.Length > 1 ? parts[1].Trim() : "";
                switch (parts[0])
                {
                    case "":
                        break;
                    case "wait":
                        if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Wait(seconds);
                        else Console.WriteLine("wait takes a number of seconds");
                        break;
                    case "tap":
                        if (!Tap(arg)) Console.WriteLine("Nothing at " + arg + " can be tapped");
                        break;
                    case "type":
                        var words = arg.Split(new[] { ' ' }, 2);
                        if (!Type(words[0], words.Length > 1 ? words[1] : "")) Console.WriteLine("No input field at " + words[0]);
                        break;
                    case "screen":
                        Console.Write(ReadScreen());
                        break;
                    case "quit":
                        Quit();
                        return;
                    default:
                        Console.WriteLine("Commands: wait SECONDS, tap NAME, type NAME TEXT, screen, quit");
                        break;
                }
            }
            Quit();
        }

        public static void Frame()
        {
            Scene.Frame();
        }

        public static void Wait(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f) Scene.Frame();
        }

        /// <summary>Clicks the button, then runs the frame in which the click is handled.</summary>
        public static bool Tap(string name)
        {
            var button = Find<Button>(name, Tappable);
            if (button == null) return false;
            button.onClick.Invoke();
            Scene.Frame();
            return true;
        }

        public static bool Type(string name, string text)
        {
            var field = Find<InputField>(name, f => f.interactable);
            if (field == null) return false;
            field.text = text;
            Scene.Frame();
            return true;
        }

        public static string ReadScreen()
        {
            var screen = new StringBuilder();
            var buttons = new List<string>();
            foreach (var entry in ActiveObjects())
            {
                foreach (var c in entry.Value.components)
                {
                    if (c.destroyed || !(c is Behaviour b) || !b.enabled) continue;
                    if (c is Text text) screen.AppendLine(entry.Key + ": " + text.text);
                    if (c is TMPro.TMP_Text tmp) screen.AppendLine(entry.Key + ": " + tmp.text);
                    if (c is Button button && Tappable(button)) buttons.Add(entry.Key);
                }
            }
            foreach (var b in buttons) screen.AppendLine("[tap] " + b);
            GUI.labels.Clear();
            foreach (var b in Scene.behaviours.ToArray())
                if (Scene.Live(b)) Messages.Send(b, "OnGUI");
            foreach (var label in GUI.labels) screen.AppendLine(label);
            return screen.ToString();
        }

        public static void Quit()
        {
            foreach (var b in Scene.behaviours.ToArray())
                if (!b.destroyed) Messages.Send(b, "OnApplicationQuit");
        }

        /// <summary>Forgets every object, timer, tween and loaded asset.</summary>
        public static void Reset()
        {
            Scene.Clear();
            Resources.Clear();
            DG.Tweening.DOTween.Clear();
            GUI.labels.Clear();
            Debug.errors.Clear();
        }

        private static bool Tappable(Button button)
        {
            var p = button.transform.position;
            return button.interactable && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height;
        }

        private static T Find<T>(string name, Func<T, bool> usable) where T : Behaviour
        {
            foreach (var entry in ActiveObjects())
            {
                if (entry.Key != name && !entry.Key.EndsWith("/" + name)) continue;
                var c = entry.Value.GetComponent<T>();
                if (c != null && c.enabled && usable(c)) return c;
            }
            return null;
        }

        /// <summary>Every active object in the scene with its path from its root.</summary>
        private static IEnumerable<KeyValuePair<string, GameObject>> ActiveObjects()
        {
            var stack = new Stack<KeyValuePair<string, GameObject>>();
            for (int i = Scene.roots.Count - 1; i >= 0; i--) stack.Push(new KeyValuePair<string, GameObject>(Scene.roots[i].name, Scene.roots[i]));
            while (stack.Count > 0)
            {
                var entry = stack.Pop();
                if (!entry.Value.activeInHierarchy) continue;
                yield return entry;
                var children = entry.Value.m_Transform.children;
                for (int i = children.Count - 1; i >= 0; i--)
                    stack.Push(new KeyValuePair<string, GameObject>(entry.Key + "/" + children[i].name, children[i].gameObject));
            }
        }
    }
}
