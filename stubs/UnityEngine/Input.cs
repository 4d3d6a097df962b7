// Stand-in for the Unity engine, not Unity's code: input and tags, read from the project's own Unity
// settings, ProjectSettings/InputManager.asset and ProjectSettings/TagManager.asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { K = 107 }

    public static class Input
    {
        // Keys by Unity's key names: those held now, and those held at the end of the last frame.
        internal static HashSet<string> held = new(), before = new();
        internal static Vector3 mouse, mouseMove;
        static List<Dictionary<string, string>> axes;

        public static Vector3 mousePosition => mouse;
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;

        // +1 or -1 while a positive or negative key of the axis is held; a mouse axis gives the
        // mouse movement. An axis the settings lack throws, as in Unity.
        public static float GetAxis(string axisName)
        {
            axes ??= Axes();
            var found = axes.Where(a => a.GetValueOrDefault("m_Name") == axisName).ToList();
            if (found.Count == 0) throw new ArgumentException($"Input Axis {axisName} is not setup.");
            foreach (var a in found)
            {
                if (a.GetValueOrDefault("type") == "1") return a.GetValueOrDefault("axis") == "1" ? mouseMove.y : mouseMove.x;
                float v = (Held(a, "positiveButton") ? 1 : 0) - (Held(a, "negativeButton") ? 1 : 0);
                if (v != 0) return v;
            }
            return 0;
        }

        static bool Held(Dictionary<string, string> axis, string button)
            => held.Contains(axis.GetValueOrDefault(button, "")) || held.Contains(axis.GetValueOrDefault("alt" + char.ToUpper(button[0]) + button[1..], ""));

        static List<Dictionary<string, string>> Axes()
        {
            var list = new List<Dictionary<string, string>>();
            foreach (var line in Settings.Lines("InputManager.asset").SkipWhile(l => !l.Contains("m_Axes:")).Skip(1))
            {
                string l = line.Trim();
                if (l.StartsWith("- "))
                {
                    list.Add(new());
                    l = l[2..];
                }
                int i = l.IndexOf(':');
                if (list.Count > 0 && i > 0) list[^1][l[..i]] = l[(i + 1)..].Trim();
            }
            return list;
        }
    }

    static class Settings
    {
        static HashSet<string> tags;

        internal static string[] Lines(string file) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", file));

        // Unity's built-in tags and the project's own; any other throws, as in Unity.
        internal static string Tag(string tag)
        {
            tags ??= new(Lines("TagManager.asset").Select(l => l.Trim()).Where(l => l.StartsWith("- ")).Select(l => l[2..])
                .Concat(new[] { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController" }));
            return tags.Contains(tag) ? tag : throw new UnityException($"Tag: {tag} is not defined.");
        }
    }
}
