// This project's own stand-in for the story engine's runtime (Naninovel's Engine, RuntimeInitializer
// and IEngineService), not that package's code. Initializing creates the services (the script manager
// gets the scripts registered so far); each is a plain object that holds and reports its state.
// NaninovelHost is the host's part, which the package lacks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Naninovel.UI;

namespace Naninovel
{
    public interface IEngineService
    {
        void ResetService();
    }

    public static partial class Engine
    {
        static readonly List<IEngineService> services = new List<IEngineService>();
        static readonly List<Script> scripts = new List<Script>();

        public static bool Initialized { get; private set; }
        public static bool Initializing { get; private set; }
        public static event Action OnInitializationFinished;

        public static T GetService<T>() where T : class => services.OfType<T>().FirstOrDefault();
        public static IReadOnlyCollection<T> FindAllServices<T>(Predicate<T> predicate = null) where T : class
            => services.OfType<T>().Where(s => predicate == null || predicate(s)).ToArray();

        internal static void Initialize()
        {
            if (Initialized || Initializing) return;
            Initializing = true;
            foreach (var service in new IEngineService[] { new ScriptManager(), new ScriptPlayer(), new AudioManager(), new InputManager(),
                         new StateManager(), new CameraManager(), new UIManager(), new TextPrinterManager(), new CharacterManager(), new LocalizationManager() })
                if (!services.Any(s => s.GetType() == service.GetType())) services.Add(service);
            foreach (var script in scripts) GetService<ScriptManager>()?.Add(script);
            Initializing = false;
            Initialized = true;
            OnInitializationFinished?.Invoke();
        }

        internal static void AddService(IEngineService service)
        {
            services.RemoveAll(s => s.GetType() == service.GetType());
            services.Add(service);
        }

        internal static void AddScript(Script script)
        {
            scripts.Add(script);
            if (Initialized) GetService<ScriptManager>()?.Add(script);
        }

        [ModuleInitializer]
        internal static void HookReset() => UnityEngine.EngineHost.Resetting += () =>
        {
            services.Clear();
            scripts.Clear();
            Initialized = Initializing = false;
            OnInitializationFinished = null;
        };
    }

    public static partial class RuntimeInitializer
    {
        public static UniTask InitializeAsync()
        {
            Engine.Initialize();
            return UniTask.CompletedTask;
        }
    }

    /// <summary>The host's part (the story engine has no such class): initialize the engine, add services, UIs and scripts.</summary>
    public static class NaninovelHost
    {
        /// <summary>Initializes the engine as RuntimeInitializer does; services added before stay in place of the defaults.</summary>
        public static void Initialize() => Engine.Initialize();

        /// <summary>Puts a service in place of the engine's one of the same type.</summary>
        public static T AddService<T>(T service) where T : IEngineService
        {
            Engine.AddService(service);
            return service;
        }

        /// <summary>Registers a UI with the UI manager (the engine is initialized first).</summary>
        public static T AddUI<T>(T ui) where T : IManagedUI
        {
            Engine.Initialize();
            Engine.GetService<UIManager>().Add(ui);
            return ui;
        }

        /// <summary>Answers the confirmation UI's question, as its buttons would.</summary>
        public static void Answer(bool confirmed) => (Engine.GetService<IUIManager>()?.GetUI<IConfirmationUI>() as PlainConfirmationUI)?.Answer(confirmed);

        /// <summary>The camera the engine renders with (the camera manager's).</summary>
        public static void SetCamera(UnityEngine.Camera camera)
        {
            Engine.Initialize();
            Engine.GetService<CameraManager>().Camera = camera;
        }

        /// <summary>Turns an input binding ("Continue", "Skip", "AutoPlay") on or off, as a device would.</summary>
        public static void SetInput(string bindingName, bool on) => Engine.GetService<InputManager>()?.Sampler(bindingName)?.Activate(on);

        /// <summary>A voice clip starts playing (by its path).</summary>
        public static void PlayVoice(string path)
        {
            Engine.Initialize();
            Engine.GetService<AudioManager>().Voice = path;
        }

        /// <summary>A character as the engine's configuration describes it: display name and avatar texture.</summary>
        public static void AddCharacter(string characterId, string displayName, UnityEngine.Texture2D avatar = null)
        {
            Engine.Initialize();
            var characters = Engine.GetService<CharacterManager>();
            characters.displayNames[characterId] = displayName;
            if (avatar != null) characters.avatars[characterId] = avatar;
            characters.GetOrAdd(characterId);
        }

        /// <summary>The BGM tracks (by path) the audio manager is playing now.</summary>
        public static string[] PlayingBgm() => Engine.GetService<AudioManager>()?.PlayedBgm.ToArray() ?? new string[0];

        /// <summary>Sets who wrote a backlog message.</summary>
        public static void SetAuthor(BacklogMessageUI message, string authorId) => message.AuthorId = authorId;

        /// <summary>Registers a script, in the text the script files hold, under its name; like a script asset it does not start the engine.</summary>
        public static Script AddScript(string name, string text)
        {
            var script = Script.FromText(name, text);
            Engine.AddScript(script);
            return script;
        }
    }
}

namespace Naninovel.FX
{
    // src/ imports this namespace and uses none of its types; this keeps the import resolving.
    internal static class NamespaceMarker { }
}
