// This project's own stand-in for the story engine's services (Naninovel's script player, script,
// audio, input, state, camera, text printer, character and localization managers), not that
// package's code. Each holds and reports its state; the script player runs a script's commands in
// turn on the frame loop, raises its events and stops. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Naninovel.Actors;
using UnityEngine;

namespace Naninovel
{
    public enum EasingType { Linear = 0 }

    // ---------------- scripts ----------------

    public interface IScriptManager : IEngineService
    {
        bool TryGetScript(string name, out Script script);
    }

    public partial class ScriptManager : IScriptManager
    {
        readonly Dictionary<string, Script> scripts = new Dictionary<string, Script>();
        internal void Add(Script script) => scripts[script.Name] = script;
        public bool TryGetScript(string name, out Script script) => scripts.TryGetValue(name ?? "", out script);
        public void ResetService() { }
    }

    public interface IScriptPlayer : IEngineService
    {
        event Action<Script> OnPlay, OnStop;
        event Action<Command> OnCommandExecutionStart, OnCommandExecutionFinish;
        event Action<bool> OnWaitingForInput, OnSkip, OnAutoPlay;
        event Action<float> OnPreloadProgress;
        Script PlayedScript { get; }
        int PlayedIndex { get; }
        Command PlayedCommand { get; }
        bool Playing { get; }
        bool WaitingForInput { get; }
        bool AutoPlayActive { get; }
        bool SkipActive { get; }
        bool Synchronizing { get; }
        int PlayedCommandsCount { get; }
        UniTask PreloadAndPlayAsync(string scriptName, string label = null);
        UniTask PreloadAndPlayAsync(string scriptName, int startIndex);
        UniTask PreloadAndPlayAsync(Script script, string label = null);
        void Stop();
        void SetWaitingForInputEnabled(bool enabled);
        void SetAutoPlayEnabled(bool enabled);
        void SetSkipEnabled(bool enabled);
    }

    public partial class ScriptPlayer : IScriptPlayer
    {
        public event Action<Script> OnPlay, OnStop;
        public event Action<Command> OnCommandExecutionStart, OnCommandExecutionFinish;
        public event Action<bool> OnWaitingForInput, OnSkip, OnAutoPlay;
        public event Action<float> OnPreloadProgress;

        CancellationTokenSource playback;
        bool waitingForInput;

        public Script PlayedScript { get; private set; }
        public int PlayedIndex { get; private set; }
        public Command PlayedCommand { get; private set; }
        public bool Playing { get; private set; }
        public bool WaitingForInput => waitingForInput;
        public bool AutoPlayActive { get; private set; }
        public bool SkipActive { get; private set; }
        /// <summary>Kept as set (the host's); the player itself never synchronizes state.</summary>
        public bool Synchronizing { get; }
        /// <summary>Commands executed since the service was reset.</summary>
        public int PlayedCommandsCount { get; private set; }

        public UniTask PreloadAndPlayAsync(string scriptName, string label = null) => Play(scriptName, s => s.LabelExists(label) ? s.Labels[label] : 0);
        public UniTask PreloadAndPlayAsync(string scriptName, int startIndex) => Play(scriptName, s => startIndex);
        public UniTask PreloadAndPlayAsync(Script script, string label = null) => Play(script, script.LabelExists(label) ? script.Labels[label] : 0);

        UniTask Play(string scriptName, Func<Script, int> start)
        {
            var manager = Engine.GetService<IScriptManager>();
            if (manager == null || !manager.TryGetScript(scriptName, out var script))
            {
                Debug.LogError($"Failed to play '{scriptName}': the script is not found.");
                return UniTask.CompletedTask;
            }
            return Play(script, start(script));
        }

        UniTask Play(Script script, int index)
        {
            Stop();
            // Preloading reports its progress as the script's commands load, ending at 1.
            for (int i = 1; i < script.Commands.Count; i++) OnPreloadProgress?.Invoke((float)i / script.Commands.Count);
            OnPreloadProgress?.Invoke(1f);
            PlayedScript = script;
            Playing = true;
            playback = new CancellationTokenSource();
            OnPlay?.Invoke(script);
            RunAsync(script, index, playback.Token).Forget();
            return UniTask.CompletedTask;
        }

        async UniTask RunAsync(Script script, int index, CancellationToken token)
        {
            for (PlayedIndex = index; PlayedIndex < script.Commands.Count; PlayedIndex++)
            {
                var command = PlayedCommand = script.Commands[PlayedIndex];
                PlayedCommandsCount++;
                OnCommandExecutionStart?.Invoke(command);
                try { await command.ExecuteAsync(new AsyncToken(token)); }
                catch (OperationCanceledException) when (token.IsCancellationRequested) { }
                catch (Exception e) { Debug.LogException(e); }
                if (token.IsCancellationRequested) return;
                OnCommandExecutionFinish?.Invoke(command);
                if (waitingForInput) await UniTask.WaitUntil(() => !waitingForInput || token.IsCancellationRequested);
                if (token.IsCancellationRequested) return;
            }
            Stop();
        }

        public void Stop()
        {
            SetWaitingForInputEnabled(false);
            if (!Playing) return;
            Playing = false;
            playback?.Cancel();
            OnStop?.Invoke(PlayedScript);
        }

        /// <summary>Waiting holds the script after its current command until continued (not while auto play or skip is on).</summary>
        public void SetWaitingForInputEnabled(bool enabled)
        {
            if (enabled && (AutoPlayActive || SkipActive)) enabled = false;
            if (waitingForInput == enabled) return;
            waitingForInput = enabled;
            OnWaitingForInput?.Invoke(enabled);
        }

        public void SetAutoPlayEnabled(bool enabled)
        {
            if (AutoPlayActive == enabled) return;
            AutoPlayActive = enabled;
            OnAutoPlay?.Invoke(enabled);
            if (enabled) SetWaitingForInputEnabled(false);
        }

        public void SetSkipEnabled(bool enabled)
        {
            if (SkipActive == enabled) return;
            SkipActive = enabled;
            OnSkip?.Invoke(enabled);
            if (enabled) SetWaitingForInputEnabled(false);
        }

        public void ResetService()
        {
            Stop();
            PlayedScript = null;
            PlayedCommand = null;
            PlayedIndex = PlayedCommandsCount = 0;
        }
    }

    // ---------------- audio ----------------

    public interface IAudioManager : IEngineService
    {
        float MasterVolume { get; set; }
        float BgmVolume { get; set; }
        float SfxVolume { get; set; }
        float VoiceVolume { get; set; }
        UniTask PlayBgmAsync(string path, float volume = 1f, float fadeTime = 0f, bool loop = true, string introPath = null, string group = null, AsyncToken asyncToken = default);
        UniTask StopAllBgmAsync(float fadeTime = 0f, AsyncToken asyncToken = default);
        UniTask StopAllSfxAsync(float fadeTime = 0f, AsyncToken asyncToken = default);
        string GetPlayedVoicePath();
        void StopVoice();
    }

    /// <summary>Keeps what plays (by path) and the volumes; nothing is heard.</summary>
    public partial class AudioManager : IAudioManager
    {
        internal readonly List<string> PlayedBgm = new List<string>();
        internal readonly List<string> PlayedSfx = new List<string>();
        internal string Voice;

        public float MasterVolume { get; set; } = 1f;
        public float BgmVolume { get; set; } = 1f;
        public float SfxVolume { get; set; } = 1f;
        public float VoiceVolume { get; set; } = 1f;

        /// <summary>
        /// Only the path is recorded in this stub; the volume, loop, introPath and group arguments
        /// are ignored, whereas the engine's audio manager loads and plays the clip with them.
        /// </summary>
        public UniTask PlayBgmAsync(string path, float volume = 1f, float fadeTime = 0f, bool loop = true, string introPath = null, string group = null, AsyncToken asyncToken = default)
        {
            if (!PlayedBgm.Contains(path)) PlayedBgm.Add(path);
            return Fade(fadeTime, asyncToken);
        }

        public UniTask StopAllBgmAsync(float fadeTime = 0f, AsyncToken asyncToken = default) => Stop(PlayedBgm, fadeTime, asyncToken);
        public UniTask StopAllSfxAsync(float fadeTime = 0f, AsyncToken asyncToken = default) => Stop(PlayedSfx, fadeTime, asyncToken);

        /// <summary>What plays now stops once faded out; a track started during the fade keeps playing.</summary>
        async UniTask Stop(List<string> playing, float fadeTime, AsyncToken asyncToken)
        {
            var stopping = playing.ToArray();
            await Fade(fadeTime, asyncToken);
            playing.RemoveAll(stopping.Contains);
        }

        static UniTask Fade(float fadeTime, AsyncToken asyncToken) => fadeTime > 0f
            ? UniTask.Delay(TimeSpan.FromSeconds(fadeTime), cancellationToken: asyncToken.CancellationToken)
            : UniTask.CompletedTask;

        public string GetPlayedVoicePath() => Voice;
        public void StopVoice() => Voice = null;

        public void ResetService()
        {
            PlayedBgm.Clear();
            PlayedSfx.Clear();
            Voice = null;
        }
    }

    // ---------------- input ----------------

    public interface IInputSampler
    {
        event Action OnStart;
        bool Enabled { get; }
        bool StartedDuringFrame { get; }
    }

    public partial class InputSampler : IInputSampler
    {
        public event Action OnStart;
        public bool Enabled { get; } = true;
        internal bool Active { get; private set; }
        public bool StartedDuringFrame => Active && startFrame == Time.frameCount;
        int startFrame = -1;

        /// <summary>The input turns on or off, as a device or a UI button would (NaninovelHost.SetInput).</summary>
        internal void Activate(bool on)
        {
            on &= Enabled;
            if (on == Active) return;
            Active = on;
            if (!on) return;
            startFrame = Time.frameCount;
            OnStart?.Invoke();
        }
    }

    public interface IInputManager : IEngineService
    {
        bool ProcessInput { get; set; }
        IInputSampler GetSampler(string bindingName);
        bool IsSampling(string bindingName);
        IInputSampler GetContinue();
        IInputSampler GetSkip();
        IInputSampler GetAutoPlay();
    }

    public partial class InputManager : IInputManager
    {
        readonly Dictionary<string, InputSampler> samplers = new Dictionary<string, InputSampler>();

        public bool ProcessInput { get; set; } = true;

        public InputManager()
        {
            foreach (var name in new[] { "Continue", "Skip", "AutoPlay" }) samplers[name] = new InputSampler();
            // Continuing ends the player's wait; skip and auto play toggle those modes.
            samplers["Continue"].OnStart += () => { if (ProcessInput) Engine.GetService<IScriptPlayer>()?.SetWaitingForInputEnabled(false); };
            samplers["Skip"].OnStart += () => { if (ProcessInput) Toggle(p => p.SkipActive, (p, v) => p.SetSkipEnabled(v)); };
            samplers["AutoPlay"].OnStart += () => { if (ProcessInput) Toggle(p => p.AutoPlayActive, (p, v) => p.SetAutoPlayEnabled(v)); };
        }

        static void Toggle(Func<IScriptPlayer, bool> get, Action<IScriptPlayer, bool> set)
        {
            var player = Engine.GetService<IScriptPlayer>();
            if (player != null) set(player, !get(player));
        }

        internal InputSampler Sampler(string bindingName) => samplers.TryGetValue(bindingName ?? "", out var s) ? s : null;
        public IInputSampler GetSampler(string bindingName) => samplers.TryGetValue(bindingName ?? "", out var s) ? s : null;
        public bool IsSampling(string bindingName) => ProcessInput && GetSampler(bindingName) is IInputSampler s && s.Enabled;
        public IInputSampler GetContinue() => samplers["Continue"];
        public IInputSampler GetSkip() => samplers["Skip"];
        public IInputSampler GetAutoPlay() => samplers["AutoPlay"];
        public void ResetService() { }
    }

    // ---------------- state ----------------

    public interface IStateManager : IEngineService
    {
        UniTask ResetStateAsync();
        UniTask SaveGameAsync(string slotId);
    }

    /// <summary>Resets every other service; a save keeps the played script and index under its slot.</summary>
    public partial class StateManager : IStateManager
    {
        internal readonly Dictionary<string, PlaybackSpot> Saves = new Dictionary<string, PlaybackSpot>();

        public UniTask ResetStateAsync()
        {
            foreach (var service in Engine.FindAllServices<IEngineService>(s => s != this)) service.ResetService();
            return UniTask.CompletedTask;
        }

        /// <summary>
        /// Only the played script's name and command index are kept, and only in memory, whereas
        /// the engine's state manager serializes the whole game state into the slot.
        /// </summary>
        public UniTask SaveGameAsync(string slotId)
        {
            var player = Engine.GetService<IScriptPlayer>();
            Saves[slotId] = new PlaybackSpot(player?.PlayedScript?.Name, player?.PlayedIndex ?? 0);
            return UniTask.CompletedTask;
        }

        public void ResetService() { }
    }

    // ---------------- camera ----------------

    public interface ICameraManager : IEngineService
    {
        Camera Camera { get; }
        bool RenderUI { get; set; }
    }

    /// <summary>The camera is the host's (NaninovelHost.SetCamera); RenderUI is kept.</summary>
    public partial class CameraManager : ICameraManager
    {
        public Camera Camera { get; internal set; }
        public bool RenderUI { get; set; } = true;
        public void ResetService() { }
    }

    // ---------------- actors: printers and characters ----------------

    public interface IActor
    {
        string Id { get; }
        bool Visible { get; set; }
        UniTask ChangeVisibilityAsync(bool visible, float duration, EasingType easingType = default, AsyncToken asyncToken = default);
    }

    public partial class ActorManagerConfiguration
    {
        public float DefaultDuration = 0.35f;
        public EasingType DefaultEasing = EasingType.Linear;
    }

    public interface IActorManager : IEngineService
    {
        ActorManagerConfiguration ActorManagerConfiguration { get; }
        IReadOnlyCollection<IActor> GetAllActors();
        bool ActorExists(string actorId);
        UniTask<IActor> GetOrAddActorAsync(string actorId);
    }

    /// <summary>Keeps its actors by id; an actor is added the first time it is asked for.</summary>
    public abstract partial class ActorManager : IActorManager
    {
        protected readonly Dictionary<string, PlainActor> actors = new Dictionary<string, PlainActor>();

        public ActorManagerConfiguration ActorManagerConfiguration { get; } = new ActorManagerConfiguration();
        public IReadOnlyCollection<IActor> GetAllActors() => actors.Values.ToArray();
        public bool ActorExists(string actorId) => actorId != null && actors.ContainsKey(actorId);
        public UniTask<IActor> GetOrAddActorAsync(string actorId) => new UniTask<IActor>(GetOrAdd(actorId));

        internal PlainActor GetOrAdd(string actorId)
        {
            if (!actors.TryGetValue(actorId, out var actor)) actors[actorId] = actor = new PlainActor(actorId);
            return actor;
        }

        public virtual void ResetService() => actors.Clear();
    }

    public partial class PrintTextArgs
    {
        internal readonly IActor Printer;
        internal readonly string Text;
        internal PrintTextArgs(IActor printer, string text) { Printer = printer; Text = text; }
    }

    public interface ITextPrinterManager : IActorManager
    {
        event Action<PrintTextArgs> OnPrintTextStarted, OnPrintTextFinished;
        string DefaultPrinterId { get; }
    }

    public partial class TextPrinterManager : ActorManager, ITextPrinterManager
    {
        public event Action<PrintTextArgs> OnPrintTextStarted, OnPrintTextFinished;
        public string DefaultPrinterId { get; } = "Dialogue";

        /// <summary>Shows the default printer with the text; the text is printed at once.</summary>
        internal void Print(string text)
        {
            var printer = GetOrAdd(DefaultPrinterId);
            printer.Visible = true;
            printer.Text = text;
            var args = new PrintTextArgs(printer, text);
            OnPrintTextStarted?.Invoke(args);
            OnPrintTextFinished?.Invoke(args);
        }
    }

    public partial class ResourceLoaderConfiguration
    {
        public string PathPrefix = "";
    }

    public partial class CharactersConfiguration : ActorManagerConfiguration
    {
        public ResourceLoaderConfiguration AvatarLoader = new ResourceLoaderConfiguration { PathPrefix = "CharacterAvatars" };
    }

    public interface ICharacterManager : IActorManager
    {
        CharactersConfiguration Configuration { get; }
        string GetDisplayName(string characterId);
        bool AvatarTextureExists(string characterId);
        string GetAvatarTexturePathFor(string characterId);
        Texture2D GetAvatarTextureFor(string characterId);
    }

    /// <summary>Characters with their display names and avatar textures, as the host sets them (NaninovelHost.AddCharacter).</summary>
    public partial class CharacterManager : ActorManager, ICharacterManager
    {
        internal readonly Dictionary<string, string> displayNames = new Dictionary<string, string>();
        internal readonly Dictionary<string, Texture2D> avatars = new Dictionary<string, Texture2D>();

        public CharactersConfiguration Configuration { get; } = new CharactersConfiguration();

        public string GetDisplayName(string characterId) => characterId != null && displayNames.TryGetValue(characterId, out var n) ? n : null;
        public bool AvatarTextureExists(string characterId) => characterId != null && avatars.ContainsKey(characterId);
        public string GetAvatarTexturePathFor(string characterId) => AvatarTextureExists(characterId) ? $"{Configuration.AvatarLoader.PathPrefix}/{characterId}" : null;
        public Texture2D GetAvatarTextureFor(string characterId) => characterId != null && avatars.TryGetValue(characterId, out var t) ? t : null;
    }

    // ---------------- localization ----------------

    public interface ILocalizationManager : IEngineService
    {
        string SelectedLocale { get; }
        UniTask SelectLocaleAsync(string locale);
    }

    public partial class LocalizationManager : ILocalizationManager
    {
        public string SelectedLocale { get; private set; } = "en";
        public UniTask SelectLocaleAsync(string locale)
        {
            SelectedLocale = locale;
            return UniTask.CompletedTask;
        }
        public void ResetService() { }
    }
}

namespace Naninovel.Actors
{
    /// <summary>An actor that keeps its visibility (and a printer's text); nothing is drawn.</summary>
    public partial class PlainActor : IActor
    {
        public string Id { get; }
        public bool Visible { get; set; }
        internal string Text { get; set; }
        internal PlainActor(string id) { Id = id; }

        /// <summary>
        /// The easing type is ignored in this stub, and visibility flips once at the end of the
        /// duration, whereas the engine's actors change their appearance gradually over it.
        /// </summary>
        public async UniTask ChangeVisibilityAsync(bool visible, float duration, EasingType easingType = default, AsyncToken asyncToken = default)
        {
            if (duration > 0f) await UniTask.Delay(TimeSpan.FromSeconds(duration), cancellationToken: asyncToken.CancellationToken);
            Visible = visible;
        }
    }
}
