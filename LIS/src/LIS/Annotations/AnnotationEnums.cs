using System;

namespace LIS.Annotations
{
    /// <summary>
    /// Kind of condition checked by an assertion
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Zero is IS_TRUE, so an unset value of this type reads as a true check.
        /// </summary>
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// How a collection is accessed
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// 6 is 2 | 4, so it includes ModifyExistingContent plus a bit with no name of its own, but
        /// not Read.
        /// </summary>
        UpdatedContent = 6
    }

    /// <summary>
    /// Kinds of implicit use
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// 7 is Access | Assign | InstantiatedWithFixedConstructorSignature;
        /// InstantiatedNoFixedConstructorSignature (8) is left out.
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Targets of implicit use
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default and Itself share the value 1, so they cannot be told apart once stored.
        /// </summary>
        Default = 1,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// 3 is Itself | Members.
        /// </summary>
        WithMembers = 3
    }
}
