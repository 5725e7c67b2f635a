/// <summary>
/// Which way a weapon knocks an enemy back.
/// </summary>
public enum KnockbackBehavior { AwayFromWeaponCenter, AwayFromPlayer, PullToCenter }
