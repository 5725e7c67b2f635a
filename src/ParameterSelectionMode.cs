/// <summary>
/// How a pattern picks the next animator parameter: at random each time, or at random once and then
/// in turn.
/// </summary>
public enum ParameterSelectionMode { Random, RandomFirstThenTurnBased }
