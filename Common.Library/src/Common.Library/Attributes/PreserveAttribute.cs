/*
 * Sealed, non-inherited attribute for classes, constructors, methods and properties, exposing two
 * public boolean fields that default to false.
 */
using System;

namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property,
    Inherited = false)]
public sealed class PreserveAttribute : Attribute
{
    public bool AllMembers;
    public bool Conditional;
}
