// Stand-in for Unity's UnityEngine.Input: no touch; keys are pressed and the mouse taps from the console screen (ConsoleScreen "key", "tap").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();

        /// <summary>Presses a key: GetKeyDown is true during the next frame, GetKey while held; release with ReleaseKey (or pass hold=false to release a frame later).</summary>
        public static void PressKey(KeyCode key, bool hold = false)
        {
            downFrame[key] = Time.frameCount + 1;
            held.Add(key);
            if (!hold) upFrame[key] = Time.frameCount + 2;
        }

        public static bool GetKeyDown(KeyCode key) => downFrame.TryGetValue(key, out var f) && f == Time.frameCount;
        public static bool GetKey(KeyCode key)
        {
            if (upFrame.TryGetValue(key, out var f) && f <= Time.frameCount) held.Remove(key);
            return held.Contains(key) && downFrame.TryGetValue(key, out var d) && d <= Time.frameCount;
        }
        public static bool GetKeyDown(string name) => Enum.TryParse<KeyCode>(name, true, out var k) && GetKeyDown(k);
        public static bool GetKey(string name) => Enum.TryParse<KeyCode>(name, true, out var k) && GetKey(k);
        static int tapFrame = -1;
        // A reset game starts its frames at 0 again: a tap or key marked for a frame of the last game is dropped.
        static Input() => Engine.Resetting += () => { tapFrame = -1; downFrame.Clear(); held.Clear(); upFrame.Clear(); };
        static Vector3 pointer;
        /// <summary>A tap at a screen position: the left button goes down and up during the next frame, the mouse stays there.</summary>
        public static void Tap(Vector2 screenPosition) { pointer = new Vector3(screenPosition.x, screenPosition.y, 0f); tapFrame = Time.frameCount + 1; }
        /// <summary>Moves the pointer (a finger held down, as a drag moves it) without a tap.</summary>
        public static void MovePointer(Vector3 screenPosition) => pointer = screenPosition;
        public static bool GetMouseButton(int button) => button == 0 && tapFrame == Time.frameCount;
        public static bool GetMouseButtonDown(int button) => button == 0 && tapFrame == Time.frameCount;
        public static bool GetMouseButtonUp(int button) => button == 0 && tapFrame == Time.frameCount;
        public static float GetAxis(string name) => 0f;
        public static Vector3 mousePosition => pointer;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }
}
