namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Outcome of comparing two items.
    /// </summary>
    public enum ComparisonResult
    {
        AlfaIsBigger = SmallerContainedInLarger,
        BetaIsBigger = LargerContainsSmaller,
        CONFLICT = 0,
        Contained = 1,
        Contains = 2,
        Diferent = 3,
        Draw = 4,
        Equal = 5,
        Error = NotComparable,
        FALSE = 6,
        FirstBiggerThanSecond = LargerContainsSmaller,
        FirstSmallerThanSecond = SmallerContainedInLarger,
        FROM_BOTH = 7,
        ItemsMatch = Equal,
        ItemsNotMatch = 8,
        LargerContainsSmaller = 9,
        Loss = 10,
        NO_INTERSECTION = 11,
        NoConflict = NotComparable,
        NoResultedConflict = 12,
        NotComparable = 13,
        OrderedAreEqual = Equal,
        Repeated = 14,
        Same = 15,
        SameItems = Equal,
        SmallerContainedInLarger = 16,
        TRUE = 17,
        Win = 18
    }
}
