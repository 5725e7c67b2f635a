/*
 * A dictionary that Unity can save. It copies its entries into parallel key and value lists before
 * serializing and rebuilds itself from those lists after loading. Mismatched list lengths throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
{
    [SerializeField]
    private List<TKey> keys = new List<TKey>();
    [SerializeField]
    private List<TValue> values = new List<TValue>();

    public void OnBeforeSerialize()
    {
        keys.Clear();
        values.Clear();
        foreach (KeyValuePair<TKey, TValue> kvp in this)
        {
            keys.Add(kvp.Key);
            values.Add(kvp.Value);
        }
    }

    public void OnAfterDeserialize()
    {
        Clear();
        if (keys.Count != values.Count)
        {
            throw new System.Exception("There are different numbers of keys and values after deserialization.");
        }
        for (int i = 0; i < keys.Count; i++)
        {
            // Assigning through the indexer means a repeated key keeps its last value instead of
            // throwing.
            this[keys[i]] = values[i];
        }
    }
}
