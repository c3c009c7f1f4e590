// Stand-in for the Unity engine: keys, the frame time and random numbers, set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space, A, D, H, K, R, S, W, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>For the host: these keys, and only these, are down until the next call.</summary>
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            held.Clear();
            held.UnionWith(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>-1, 0 or 1 from the keys, unsmoothed.</summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow),
            "Vertical" => Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow),
            _ => throw new ArgumentException("Input Axis " + axisName + " is not set up")
        };

        static float Axis(KeyCode plus, KeyCode plusArrow, KeyCode minus, KeyCode minusArrow) =>
            (GetKey(plus) || GetKey(plusArrow) ? 1 : 0) - (GetKey(minus) || GetKey(minusArrow) ? 1 : 0);
    }

    public static class Time
    {
        /// <summary>Seconds of the current frame; the host sets it.</summary>
        public static float deltaTime { get; set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>An integer from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
