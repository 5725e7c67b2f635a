/*
 * Wraps one serialized value with implicit conversions to and from T, so code can read and assign
 * it like a plain T.
 */
using System;
using UnityEngine;

[Serializable] 
public class ReadOnlyField<T>
{
    [SerializeField] private T value;
    // Add implicit conversion operators
    public static implicit operator T(ReadOnlyField<T> field) => field.value;
    public static implicit operator ReadOnlyField<T>(T value) => new ReadOnlyField<T> { value = value };
}
