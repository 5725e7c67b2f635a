/*
 * Names a [Serializable] string-to-int form of the generic SerializableDictionary.
 */
using System;
using UnityEngine;

[Serializable]
public class StringIntDictionary : SerializableDictionary<string, int>
{
}
