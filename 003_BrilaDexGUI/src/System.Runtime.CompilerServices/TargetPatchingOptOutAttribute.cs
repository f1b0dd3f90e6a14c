namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The generated tabSettings*View code-behinds name the framework's System.Runtime.TargetedPatchingOptOutAttribute
    /// under this name: it marks a method that may be inlined across NGen image boundaries, and does nothing else.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, Inherited = false)]
    internal sealed class TargetPatchingOptOutAttribute : Attribute
    {
        public TargetPatchingOptOutAttribute(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; }
    }
}
