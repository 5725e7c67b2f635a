// This project's own stand-in for the story engine's UI (Naninovel's UI manager and managed UIs) and
// its built-in commands that src/ names, not that package's code. The UI manager hands out the UIs
// registered with it (NaninovelHost.AddUI); a UI keeps its visibility; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Naninovel.UI;

namespace Naninovel
{
    public interface IUIManager : IEngineService
    {
        event Action<string> OnFontNameChanged;
        event Action<int> OnFontSizeChanged;
        string FontName { get; }
        int FontSize { get; }
        T GetUI<T>() where T : class, IManagedUI;
        IReadOnlyCollection<IManagedUI> GetManagedUIs();
        void SetUIVisibleWithToggle(bool visible, bool toggleModifiers = true);
    }

    public partial class UIManager : IUIManager
    {
        readonly List<IManagedUI> uis = new List<IManagedUI>();

        public event Action<string> OnFontNameChanged;
        public event Action<int> OnFontSizeChanged;

        public string FontName { get; }
        public int FontSize { get; } = -1;
        /// <summary>Whether the player may toggle the UI back (set with the UI's visibility).</summary>
        internal bool UIToggleAllowed { get; private set; } = true;

        internal void Add(IManagedUI ui) { if (!uis.Contains(ui)) uis.Add(ui); }
        public T GetUI<T>() where T : class, IManagedUI => uis.OfType<T>().FirstOrDefault();
        public IReadOnlyCollection<IManagedUI> GetManagedUIs() => uis.ToArray();

        /// <summary>Shows or hides the whole UI layer (the camera manager's RenderUI).</summary>
        public void SetUIVisibleWithToggle(bool visible, bool toggleModifiers = true)
        {
            UIToggleAllowed = toggleModifiers;
            var camera = Engine.GetService<ICameraManager>();
            if (camera != null) camera.RenderUI = visible;
        }

        public void ResetService() { foreach (var ui in uis) ui.Hide(); }
    }
}

namespace Naninovel
{
    /// <summary>One message of the backlog; its author is the host's (NaninovelHost.SetAuthor).</summary>
    public partial class BacklogMessageUI : UnityEngine.MonoBehaviour
    {
        internal string AuthorId { get; set; }
    }
}

namespace Naninovel.UI
{
    public interface IManagedUI
    {
        event Action<bool> OnVisibilityChanged;
        bool Visible { get; set; }
        void Show();
        void Hide();
    }

    public interface IPauseUI : IManagedUI { }
    public interface ITitleUI : IManagedUI { }
    public interface IBacklogUI : IManagedUI { }
    public interface ISaveLoadUI : IManagedUI { }
    public interface IConfirmationUI : IManagedUI
    {
        UniTask<bool> ConfirmAsync(string message);
    }

    /// <summary>A UI that keeps its visibility and reports each change.</summary>
    public class PlainUI : IManagedUI
    {
        bool visible;
        public event Action<bool> OnVisibilityChanged;
        public bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; OnVisibilityChanged?.Invoke(value); }
        }
        public void Show() => Visible = true;
        public void Hide() => Visible = false;
    }

    /// <summary>Shows the message and waits for the host's answer (NaninovelHost.Answer).</summary>
    public class PlainConfirmationUI : PlainUI, IConfirmationUI
    {
        Cysharp.Threading.Tasks.Promise<bool> pending;
        public string Message { get; private set; }

        public UniTask<bool> ConfirmAsync(string message)
        {
            Message = message;
            Show();
            pending = new Cysharp.Threading.Tasks.Promise<bool>();
            return new UniTask<bool>(pending);
        }

        internal void Answer(bool confirmed)
        {
            var p = pending;
            pending = null;
            Hide();
            p?.SetResult(confirmed);
        }
    }
}

namespace Naninovel.Commands
{
    public partial class StringListParameter : CommandParameter<List<string>>
    {
        public override void Parse(string text) => Value = text.Split(',').Select(s => s.Trim()).ToList();
    }

    /// <summary>Prints the text with the default printer, then waits for input.</summary>
    public partial class PrintText : Command
    {
        [ParameterAlias(NamelessParameterAlias)]
        public StringParameter Text;

        public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            (Engine.GetService<ITextPrinterManager>() as TextPrinterManager)?.Print(Text);
            Engine.GetService<IScriptPlayer>()?.SetWaitingForInputEnabled(true);
            return UniTask.CompletedTask;
        }
    }

    /// <summary>Stops the script player.</summary>
    public partial class Stop : Command
    {
        public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            Engine.GetService<IScriptPlayer>()?.Stop();
            return UniTask.CompletedTask;
        }
    }

    /// <summary>Stops the script, resets the engine's state and shows the title UI.</summary>
    [CommandAlias("title")]
    public partial class ExitToTitle : Command
    {
        public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            Engine.GetService<IScriptPlayer>()?.Stop();
            var state = Engine.GetService<IStateManager>();
            if (state != null) await state.ResetStateAsync();
            Engine.GetService<IUIManager>()?.GetUI<ITitleUI>()?.Show();
        }
    }

    public partial class HidePrinter : Command
    {
        public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            var printers = Engine.GetService<ITextPrinterManager>();
            return printers == null || !printers.ActorExists(printers.DefaultPrinterId) ? UniTask.CompletedTask
                : printers.GetAllActors().First(a => a.Id == printers.DefaultPrinterId).ChangeVisibilityAsync(false, 0f, asyncToken: asyncToken);
        }
    }

    [CommandAlias("hideAll")]
    public partial class HideAllActors : Command
    {
        public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
        {
            foreach (var manager in Engine.FindAllServices<IActorManager>())
                foreach (var actor in manager.GetAllActors()) actor.Visible = false;
            return UniTask.CompletedTask;
        }
    }

    /// <summary>Shows the named UIs, or the whole UI layer when none are named.</summary>
    public partial class ShowUI : Command
    {
        [ParameterAlias(NamelessParameterAlias)]
        public StringListParameter UINames;
        public override UniTask ExecuteAsync(AsyncToken asyncToken = default) => Change(UINames, true);

        internal static UniTask Change(StringListParameter names, bool visible)
        {
            var manager = Engine.GetService<IUIManager>();
            if (manager == null) return UniTask.CompletedTask;
            if (!Assigned(names)) manager.SetUIVisibleWithToggle(visible, true);
            else foreach (var ui in manager.GetManagedUIs().Where(u => names.Value.Contains(u.GetType().Name))) ui.Visible = visible;
            return UniTask.CompletedTask;
        }
    }

    public partial class HideUI : Command
    {
        [ParameterAlias(NamelessParameterAlias)]
        public StringListParameter UINames;
        public override UniTask ExecuteAsync(AsyncToken asyncToken = default) => ShowUI.Change(UINames, false);
    }
}
