// This project's own stand-in for Unity's legacy input (UnityEngine.Input, KeyCode), not Unity's code,
// and InputHost, the host's side of every input device here (legacy keys, mouse and axes, Rewired
// players and joysticks). Input is a device: the host sets a state for the next frame; the game reads
// it back. "Down" is true only on the frame a state turns on, "up" only on the frame it turns off.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;

namespace UnityEngine
{
    public enum KeyCode { None, Tab, Escape, Space, BackQuote, C, D, E, F, I, K, L, M, P, R, S, T, V, Y, F1, F2, F3, F5, F8, F9, F10, F11, F12 }

    public static partial class Input
    {
        public static Vector3 mousePosition => InputHost.mouse;
        public static Vector2 mouseScrollDelta => InputHost.scroll;
        public static bool GetKey(KeyCode key) => InputHost.keys.Held(key);
        public static bool GetKeyDown(KeyCode key) => InputHost.keys.Down(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.TryParse(name, true, out KeyCode key) ? key
            : throw new ArgumentException($"Input Key named: {name} is unknown"));
        public static float GetAxis(string axisName) => InputHost.axes.Value(axisName);
        public static bool GetMouseButton(int button) => InputHost.mouseButtons.Held(button);
        public static bool GetMouseButtonDown(int button) => InputHost.mouseButtons.Down(button);
    }

    /// <summary>One device's controls: the value the host set for the next frame, the value this frame and the one before.</summary>
    internal sealed class InputState<TKey>
    {
        readonly Dictionary<TKey, float> next = new Dictionary<TKey, float>();
        Dictionary<TKey, float> now = new Dictionary<TKey, float>(), before = new Dictionary<TKey, float>();

        public void Set(TKey key, float value) => next[key] = value;
        public float Value(TKey key) => now.TryGetValue(key, out var v) ? v : 0f;
        public bool Held(TKey key) => Value(key) != 0f;
        bool WasHeld(TKey key) => before.TryGetValue(key, out var v) && v != 0f;
        public bool Down(TKey key) => Held(key) && !WasHeld(key);
        public bool Up(TKey key) => !Held(key) && WasHeld(key);
        public bool AnyDown() { foreach (var key in now.Keys) if (Down(key)) return true; return false; }
        public bool AnyUp() { foreach (var key in before.Keys) if (Up(key)) return true; return false; }
        public void Advance() { before = now; now = new Dictionary<TKey, float>(next); }
        public void Clear() { next.Clear(); now.Clear(); before.Clear(); }
    }

    /// <summary>
    /// The host's input devices (Unity has no such class): the test or the start sets keys, mouse
    /// buttons, axes, Rewired players' actions and joysticks; each setting applies from the next frame
    /// on and holds until set again.
    /// </summary>
    public static class InputHost
    {
        internal static readonly InputState<KeyCode> keys = new InputState<KeyCode>();
        internal static readonly InputState<int> mouseButtons = new InputState<int>();
        internal static readonly InputState<string> axes = new InputState<string>();
        internal static Vector3 mouse;
        internal static Vector2 scroll;
        static Vector3 nextMouse;
        static Vector2 nextScroll;
        static int joystickIds;

        public static void SetKey(KeyCode key, bool held) => keys.Set(key, held ? 1f : 0f);
        public static void SetMouseButton(int button, bool held) => mouseButtons.Set(button, held ? 1f : 0f);
        public static void SetMousePosition(Vector3 position) => nextMouse = position;
        public static void SetMouseScrollDelta(Vector2 delta) => nextScroll = delta;
        /// <summary>A legacy input axis (e.g. "Mouse X", "Horizontal").</summary>
        public static void SetAxis(string axisName, float value) => axes.Set(axisName, value);

        /// <summary>The players the Rewired Input Manager defines, by id (0, 1, ...).</summary>
        public static void DefineRewiredPlayers(params string[] names)
        {
            ReInput.playerList.Clear();
            foreach (var name in names) ReInput.playerList.Add(new Player(ReInput.playerList.Count, name));
        }

        /// <summary>A Rewired action of a player held (1) or released (0).</summary>
        public static void SetRewiredButton(string actionName, bool held, int playerId = 0) => SetRewiredAxis(actionName, held ? 1f : 0f, playerId);
        /// <summary>A Rewired action's value for a player (an axis in -1..1; non-zero also reads as a held button).</summary>
        public static void SetRewiredAxis(string actionName, float value, int playerId = 0) => ReInput.playerList[playerId].actions.Set(actionName, value);

        /// <summary>Plugs in a joystick, assigned to a Rewired player.</summary>
        public static Joystick ConnectJoystick(string name, int buttonCount, int axisCount, int playerId = 0)
        {
            var joystick = new Joystick(joystickIds++, name, buttonCount, axisCount, playerId);
            ReInput.joystickList.Add(joystick);
            return joystick;
        }

        public static void DisconnectJoystick(Joystick joystick) => ReInput.joystickList.Remove(joystick);
        public static void SetJoystickButton(Joystick joystick, int button, bool held) => joystick.buttons.Set(button, held ? 1f : 0f);
        public static void SetJoystickAxis(Joystick joystick, int axis, float value) => joystick.axes.Set(axis, value);

        static void Advance()
        {
            keys.Advance(); mouseButtons.Advance(); axes.Advance();
            mouse = nextMouse; scroll = nextScroll;
            foreach (var player in ReInput.playerList) player.actions.Advance();
            foreach (var joystick in ReInput.joystickList) { joystick.buttons.Advance(); joystick.axes.Advance(); }
        }

        static void Clear()
        {
            keys.Clear(); mouseButtons.Clear(); axes.Clear();
            mouse = nextMouse = Vector3.zero; scroll = nextScroll = Vector2.zero;
            joystickIds = 0;
            ReInput.playerList.Clear(); ReInput.joystickList.Clear(); ReInput.managers.Clear();
        }

        [ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.FrameStarting += Advance;
            EngineHost.Resetting += Clear;
        }
    }
}
