using UnityEngine;

/// <summary>
/// An item the player collects; PlayerCollector pulls every object that has one.
/// </summary>
public interface ICollectible
{
    void Collect(GameObject player);
}
