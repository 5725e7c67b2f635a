// This project's own stand-in for the story engine's scripts and commands (Naninovel's Command,
// its parameters and attributes, Script), not that package's code. A command runs when it is
// executed; its parameters carry the values set on them. A script is a list of command lines
// (`@alias nameless name:value`) and `# label` lines; the script player runs its commands in turn.
// A parameter the line leaves out is an object with no value, as in the story engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Naninovel
{
    public readonly partial struct AsyncToken
    {
        public CancellationToken CancellationToken { get; }
        public AsyncToken(CancellationToken cancellationToken) { CancellationToken = cancellationToken; }
    }

    public readonly partial struct PlaybackSpot
    {
        public string ScriptName { get; }
        public int LineIndex { get; }
        public PlaybackSpot(string scriptName, int lineIndex) { ScriptName = scriptName; LineIndex = lineIndex; }
        public override string ToString() => $"{ScriptName}:{LineIndex}";
    }

    public abstract partial class Command
    {
        public const string NamelessParameterAlias = "";

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class CommandAliasAttribute : Attribute
        {
            public string Alias { get; }
            public CommandAliasAttribute(string alias) { Alias = alias; }
        }

        [AttributeUsage(AttributeTargets.Field)]
        public sealed class ParameterAliasAttribute : Attribute
        {
            public string Alias { get; }
            public ParameterAliasAttribute(string alias) { Alias = alias; }
        }

        [AttributeUsage(AttributeTargets.Field)]
        public sealed class ParameterDefaultValueAttribute : Attribute
        {
            public ParameterDefaultValueAttribute(string value) { }
        }

        /// <summary>Where in its script the command stands.</summary>
        public PlaybackSpot PlaybackSpot { get; set; }

        public abstract UniTask ExecuteAsync(AsyncToken asyncToken = default);

        /// <summary>Whether the parameter was given a value.</summary>
        public static bool Assigned(ICommandParameter parameter) => parameter != null && parameter.HasValue;

        static Type[] commandTypes;
        static int assembliesSeen;

        /// <summary>The command type with this alias (else this class name), among the loaded assemblies.</summary>
        internal static Type Find(string alias)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (assemblies.Length != assembliesSeen) commandTypes = null;
            assembliesSeen = assemblies.Length;
            commandTypes ??= assemblies.SelectMany(a =>
            {
                try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            }).Where(t => !t.IsAbstract && typeof(Command).IsAssignableFrom(t)).ToArray();
            return commandTypes.FirstOrDefault(t => string.Equals(t.GetCustomAttribute<CommandAliasAttribute>()?.Alias, alias, StringComparison.OrdinalIgnoreCase))
                ?? commandTypes.FirstOrDefault(t => string.Equals(t.Name, alias, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Builds the command of one script line: `@alias [nameless] [name:value ...]`.</summary>
        internal static Command Parse(string line, PlaybackSpot spot)
        {
            var words = Split(line.Trim().TrimStart('@'));
            var type = words.Count > 0 ? Find(words[0]) : null;
            if (type == null) throw new FormatException($"Unknown command in script line {spot}: '{line}'");
            var command = (Command)Activator.CreateInstance(type);
            command.PlaybackSpot = spot;
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => typeof(ICommandParameter).IsAssignableFrom(f.FieldType)).ToArray();
            foreach (var word in words.Skip(1))
            {
                int colon = word.IndexOf(':');
                string name = colon < 0 ? NamelessParameterAlias : word.Substring(0, colon), value = colon < 0 ? word : word.Substring(colon + 1);
                var field = fields.FirstOrDefault(f => f.GetCustomAttribute<ParameterAliasAttribute>()?.Alias == name)
                    ?? fields.FirstOrDefault(f => name != NamelessParameterAlias && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (field == null) throw new FormatException($"Command '{words[0]}' has no parameter '{name}' ({spot})");
                var parameter = (ICommandParameter)Activator.CreateInstance(field.FieldType);
                parameter.Parse(value.Trim('"'));
                field.SetValue(command, parameter);
            }
            // A parameter the line does not give is an unassigned one (HasValue false), unless the command sets a default.
            foreach (var field in fields.Where(f => f.GetValue(command) == null))
                field.SetValue(command, Activator.CreateInstance(field.FieldType));
            return command;
        }

        static List<string> Split(string text)
        {
            var words = new List<string>();
            var current = new System.Text.StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                // A backslash does not escape a quote here, unlike Naninovel's script syntax, so a
                // quote always toggles quoting.
                if (c == '"') quoted = !quoted;
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (current.Length > 0) words.Add(current.ToString());
                    current.Clear();
                }
                else current.Append(c);
            }
            if (current.Length > 0) words.Add(current.ToString());
            return words;
        }
    }

    /// <summary>A story script: its command lines and labels.</summary>
    public partial class Script
    {
        internal readonly List<Command> Commands = new List<Command>();
        internal readonly Dictionary<string, int> Labels = new Dictionary<string, int>();

        public string Name { get; }
        internal Script(string name) { Name = name; }

        public static Script FromText(string scriptName, string scriptText)
        {
            var script = new Script(scriptName);
            var lines = (scriptText ?? "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                if (line.StartsWith("#")) script.Labels[line.TrimStart('#').Trim()] = script.Commands.Count;
                else if (line.StartsWith("@")) script.Commands.Add(Command.Parse(line, new PlaybackSpot(scriptName, i)));
                else if (line.Length > 0 && !line.StartsWith(";")) script.Commands.Add(new Commands.PrintText { Text = line, PlaybackSpot = new PlaybackSpot(scriptName, i) });
            }
            return script;
        }

        public bool LabelExists(string label) => label != null && Labels.ContainsKey(label);
    }

    public interface ICommandParameter
    {
        bool HasValue { get; }
        void Parse(string text);
    }

    /// <summary>A command parameter: holds a value once one is set.</summary>
    public abstract partial class CommandParameter<T> : ICommandParameter
    {
        T value;
        public bool HasValue { get; private set; }
        public T Value
        {
            get => value;
            set { this.value = value; HasValue = true; }
        }
        public abstract void Parse(string text);
        public override string ToString() => HasValue ? Convert.ToString(value, CultureInfo.InvariantCulture) : "Unassigned";
    }

    public partial class StringParameter : CommandParameter<string>
    {
        public override void Parse(string text) => Value = text;
        public static implicit operator StringParameter(string value) => new StringParameter { Value = value };
        public static implicit operator string(StringParameter p) => p == null || !p.HasValue ? null : p.Value;
    }

    public partial class BooleanParameter : CommandParameter<bool>
    {
        public override void Parse(string text) => Value = bool.Parse(text);
        public static implicit operator BooleanParameter(bool value) => new BooleanParameter { Value = value };
        public static implicit operator bool(BooleanParameter p) => p != null && p.Value;
    }

    public partial class DecimalParameter : CommandParameter<float>
    {
        public override void Parse(string text) => Value = float.Parse(text, CultureInfo.InvariantCulture);
        public static implicit operator DecimalParameter(float value) => new DecimalParameter { Value = value };
        public static implicit operator float(DecimalParameter p) => p == null ? 0f : p.Value;
    }

    public partial class IntegerParameter : CommandParameter<int>
    {
        public override void Parse(string text) => Value = int.Parse(text, CultureInfo.InvariantCulture);
        public static implicit operator IntegerParameter(int value) => new IntegerParameter { Value = value };
        public static implicit operator int(IntegerParameter p) => p == null ? 0 : p.Value;
    }
}
