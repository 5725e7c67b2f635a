// This project's own stand-in for the Rewired input package (not its code): players' actions and
// joysticks hold the state the host sets through UnityEngine.InputHost; Rewired is ready while an
// Input Manager is in the scene. Maps are plain: enabling them is kept, bindings are not modelled.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType { Joystick }

    public static class ReInput
    {
        internal static readonly List<InputManager_Base> managers = new List<InputManager_Base>();
        internal static readonly List<Player> playerList = new List<Player>();
        internal static readonly List<Joystick> joystickList = new List<Joystick>();

        public static bool isReady => managers.Count > 0;
        public static PlayerHelper players { get; } = new PlayerHelper();
        public static ControllerHelper controllers { get; } = new ControllerHelper();

        public sealed class PlayerHelper
        {
            /// <summary>The player with this id, or null while Rewired is not ready or no such player is defined.</summary>
            public Player GetPlayer(int playerId) => isReady && playerId >= 0 && playerId < playerList.Count ? playerList[playerId] : null;
        }

        public sealed class ControllerHelper
        {
            public Joystick[] GetJoysticks() => joystickList.ToArray();
            public int GetControllerCount(ControllerType controllerType) => joystickList.Count;
        }
    }

    public class Player
    {
        internal readonly InputState<string> actions = new InputState<string>();
        internal readonly int id;

        internal Player(int id, string name)
        {
            this.id = id;
            this.name = name;
            controllers = new ControllerHelper(this);
        }

        public string name { get; }
        public ControllerHelper controllers { get; }

        public bool GetButton(string actionName) => actions.Held(actionName);
        public bool GetButtonDown(string actionName) => actions.Down(actionName);
        public bool GetButtonUp(string actionName) => actions.Up(actionName);
        public bool GetAnyButtonDown() => actions.AnyDown();
        public bool GetAnyButtonUp() => actions.AnyUp();
        public float GetAxis(string actionName) => actions.Value(actionName);

        public sealed class ControllerHelper
        {
            readonly Player player;
            internal ControllerHelper(Player player) => this.player = player;

            public MapHelper maps { get; } = new MapHelper();
            public IList<Joystick> Joysticks => ReInput.joystickList.Where(j => j.playerId == player.id).ToList();
            public int joystickCount => Joysticks.Count;

            public sealed class MapHelper
            {
                internal readonly Dictionary<string, bool> enabled = new Dictionary<string, bool>();
                public void SetMapsEnabled(bool state, string categoryName) => enabled[categoryName] = state;
            }
        }
    }

    public class Joystick
    {
        internal readonly InputState<int> buttons = new InputState<int>(), axes = new InputState<int>();
        internal readonly int playerId;

        internal Joystick(int id, string name, int buttonCount, int axisCount, int playerId)
        {
            this.id = id; this.name = name; this.buttonCount = buttonCount; this.axisCount = axisCount; this.playerId = playerId;
        }

        public int id { get; }
        public string name { get; }
        public int buttonCount { get; }
        public int axisCount { get; }
        public bool isConnected => ReInput.joystickList.Contains(this);
        public bool GetButton(int index) => buttons.Held(index);
        public bool GetButtonDown(int index) => buttons.Down(index);
        public float GetAxis(int index) => axes.Value(index);
    }

    /// <summary>The Input Manager component a scene holds: Rewired is ready from its Awake until it is destroyed.</summary>
    public class InputManager_Base : MonoBehaviour
    {
        void Awake() => ReInput.managers.Add(this);
        void OnDestroy() => ReInput.managers.Remove(this);
    }

    public class InputManager : InputManager_Base { }
}

namespace Rewired.Integration.UnityUI
{
    public class RewiredStandaloneInputModule : UnityEngine.EventSystems.BaseInputModule
    {
        public InputManager_Base RewiredInputManager { get; set; }
    }
}
