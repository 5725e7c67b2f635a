/// <summary>
/// Where AnimatorParameterConfig takes its parameter names from: its list, or a numbered range.
/// </summary>
public enum ParameterConfigMode { CustomList, SequentialRange }
