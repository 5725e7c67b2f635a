// This project's own stand-in for Unity's Localization package and the async handle of its
// ResourceManagement (not those packages' code): locales and string tables are data the host's part
// registers (LocalizationHost); the selected locale changes and raises SelectedLocaleChanged; a lookup
// completes at once, and a missing entry is reported as missing. See README.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    /// <summary>A finished operation: Completed calls a handler at once when it subscribes.</summary>
    public partial struct AsyncOperationHandle<TObject>
    {
        readonly TObject result;
        readonly AsyncOperationStatus status;

        internal AsyncOperationHandle(TObject result, AsyncOperationStatus status)
        {
            this.result = result;
            this.status = status;
        }

        public TObject Result => result;
        public bool IsDone => status != AsyncOperationStatus.None;
        public AsyncOperationStatus Status => status;
        public Task<TObject> Task => System.Threading.Tasks.Task.FromResult(result);
        public event Action<AsyncOperationHandle<TObject>> Completed { add => value?.Invoke(this); remove { } }
    }
}

namespace UnityEngine.Localization
{
    [Serializable]
    public partial struct LocaleIdentifier
    {
        [SerializeField] string m_Code;
        public LocaleIdentifier(string code) => m_Code = code ?? "";
        public string Code => m_Code ?? "";
    }

    public partial class Locale : ScriptableObject
    {
        public LocaleIdentifier Identifier { get; set; }
        public string LocaleName { get; set; }
    }

    /// <summary>A table name and an entry key, looked up in the selected locale.</summary>
    [Serializable]
    public partial class LocalizedString
    {
        public delegate void ChangeHandler(string value);

        [SerializeField] TableReference m_TableReference;
        [SerializeField] TableEntryReference m_TableEntryReference;
        [NonSerialized] ChangeHandler changed;

        public LocalizedString() { }
        public LocalizedString(TableReference tableReference, TableEntryReference entryReference)
        {
            m_TableReference = tableReference;
            m_TableEntryReference = entryReference;
        }

        public TableReference TableReference { get => m_TableReference; set { m_TableReference = value; Notify(); } }
        public TableEntryReference TableEntryReference { get => m_TableEntryReference; set { m_TableEntryReference = value; Notify(); } }

        /// <summary>A handler gets the string when it subscribes, and again on each locale change or refresh.</summary>
        public event ChangeHandler StringChanged
        {
            add
            {
                if (changed == null) LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
                changed += value;
                value?.Invoke(GetLocalizedString());
            }
            remove
            {
                changed -= value;
                if (changed == null) LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
            }
        }

        void OnLocaleChanged(Locale locale) => Notify();
        void Notify() => changed?.Invoke(GetLocalizedString());
        internal void RefreshString() => Notify();
        string GetLocalizedString(params object[] arguments) => LocalizationHost.Lookup(m_TableReference, m_TableEntryReference, arguments);

        /// <summary>
        /// Completes at once with the looked-up string and status Succeeded, unlike the package,
        /// which loads the table asynchronously, so its handle can still be pending when returned.
        /// </summary>
        public AsyncOperationHandle<string> GetLocalizedStringAsync(params object[] arguments)
            => new AsyncOperationHandle<string>(GetLocalizedString(arguments), AsyncOperationStatus.Succeeded);
    }
}

namespace UnityEngine.Localization.Tables
{
    [Serializable]
    public partial struct TableReference
    {
        [SerializeField] string m_TableCollectionName;
        public TableReference(string tableCollectionName) => m_TableCollectionName = tableCollectionName;
        public static implicit operator TableReference(string name) => new TableReference(name);
        public static implicit operator string(TableReference reference) => reference.m_TableCollectionName ?? "";
        public override string ToString() => this;
    }

    [Serializable]
    public partial struct TableEntryReference
    {
        [SerializeField] string m_Key;
        public TableEntryReference(string key) => m_Key = key;
        public static implicit operator TableEntryReference(string key) => new TableEntryReference(key);
        public static implicit operator string(TableEntryReference reference) => reference.m_Key ?? "";
        public override string ToString() => this;
    }
}

namespace UnityEngine.Localization.Settings
{
    /// <summary>The locales the host registered, in their order.</summary>
    public partial class LocalesProvider
    {
        public List<Locale> Locales { get; } = new List<Locale>();
    }

    public partial class LocalizationSettings : ScriptableObject
    {
        static Locale selected;
        internal static readonly LocalesProvider locales = new LocalesProvider();

        public static LocalesProvider AvailableLocales => locales;

        /// <summary>The locale chosen, or else the startup locale: the first one registered.</summary>
        public static Locale SelectedLocale
        {
            // With no locale chosen, this stub gives the first registered locale, where the
            // package asks its startup locale selectors.
            get => selected != null ? selected : locales.Locales.Count > 0 ? locales.Locales[0] : null;
            set
            {
                if (ReferenceEquals(selected, value)) return;
                selected = value;
                SelectedLocaleChanged?.Invoke(value);
            }
        }

        public static event Action<Locale> SelectedLocaleChanged;

        /// <summary>
        /// Done at once with a null Result, unlike the package, whose operation loads the settings
        /// and holds them as its Result.
        /// </summary>
        public static AsyncOperationHandle<LocalizationSettings> InitializationOperation
            => new AsyncOperationHandle<LocalizationSettings>(null, AsyncOperationStatus.Succeeded);

        internal static void Clear()
        {
            selected = null;
            locales.Locales.Clear();
            SelectedLocaleChanged = null;
        }
    }
}
