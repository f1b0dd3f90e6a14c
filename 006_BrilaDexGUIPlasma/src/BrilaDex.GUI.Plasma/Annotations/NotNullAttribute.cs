using System;

namespace BrilaDex.GUI.Annotations
{
    /// <summary>
    /// Marks a parameter that must not be null (PresetMetadata's constructors).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
