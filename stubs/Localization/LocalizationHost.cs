// This project's own host for the Localization stand-in (not that package's code). The package has no
// such class: in Unity locales and string tables are assets built in the editor; here the host's part
// (tests, play) registers them.
using System;
using System.Collections.Generic;
using UnityEngine.Localization.Settings;

namespace UnityEngine.Localization
{
    public static class LocalizationHost
    {
        static readonly Dictionary<(string locale, string table, string key), string> entries = new Dictionary<(string, string, string), string>();

        /// <summary>Adds a locale to the available ones (the first added is the startup locale).</summary>
        public static Locale AddLocale(string code, string localeName)
        {
            var locale = ScriptableObject.CreateInstance<Locale>();
            locale.name = localeName;
            locale.Identifier = new LocaleIdentifier(code);
            locale.LocaleName = localeName;
            LocalizationSettings.locales.Locales.Add(locale);
            return locale;
        }

        /// <summary>Sets an entry of a string table for one locale.</summary>
        public static void SetEntry(string localeCode, string table, string key, string value) => entries[(localeCode, table, key)] = value;

        internal static string Lookup(string table, string key, object[] arguments)
        {
            var locale = LocalizationSettings.SelectedLocale;
            if (locale == null || !entries.TryGetValue((locale.Identifier.Code, table, key), out var value))
                return $"No translation found for '{key}' in {table}";
            if (arguments == null || arguments.Length == 0) return value;
            try { return string.Format(value, arguments); }
            catch (FormatException) { return value; }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook() => EngineHost.Resetting += () => { entries.Clear(); LocalizationSettings.Clear(); };
    }
}
