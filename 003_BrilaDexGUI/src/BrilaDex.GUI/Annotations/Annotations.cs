using System;

namespace BrilaDex.GUI.Annotations
{
    /// <summary>
    /// Possible conditions of an assertion.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Explicit values keep each condition's number stable if members are reordered.
        /// </summary>
        IS_TRUE = 0,

        IS_FALSE = 1,

        IS_NULL = 2,

        IS_NOT_NULL = 3
    }

    /// <summary>
    /// Possible collection access types.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// No specified collection access type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Collection may only be read.
        /// </summary>
        Read = 1,

        /// <summary>
        /// Collection content is stored (modified).
        /// </summary>
        ModifyExistingContent = 2,

        /// <summary>
        /// Collection content is updated.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default is 1 | 2 | 4 = 7 and leaves out InstantiatedNoFixedConstructorSignature (8). C#
        /// allows an enum member to reference members declared after it.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Only entity marked with attribute considered used.</summary>
        Access = 1,
        /// <summary>indicates implicit assignment to a member.</summary>
        Assign = 2,
        /// <summary>Indicates implicit instantiation of a type with fixed constructor signature. That means any unused constructor parameters will not be reported as such.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Specify what is considered to be used implicitly.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself (1), so members are not covered unless WithMembers (1 | 2 = 3) is
        /// given.
        /// </summary>
        Default = Itself,
        Itself = 1,
        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,
        /// <summary>Entity marked with attribute and all its members are considered used.</summary>
        WithMembers = Itself | Members
    }
}
