/// <summary>
/// The kind of a StatusEffect; StatusEffectManager keeps one running effect and stack count per kind.
/// </summary>
public enum StatusEffectType { Burn, Poison, Slow, Stun, Curse, Vulnerable, CorpseExplode, Triple }
