namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Outcome of comparing two items.
    /// </summary>
    public enum ComparisonResult
    {
        AlfaIsBigger,
        BetaIsBigger,
        CONFLICT,
        Contained,
        Contains,
        Diferent,
        Draw,
        Equal,
        Error,
        FALSE,
        FirstBiggerThanSecond,
        FirstSmallerThanSecond,
        FROM_BOTH,
        ItemsMatch,
        ItemsNotMatch,
        LargerContainsSmaller,
        Loss,
        NO_INTERSECTION,
        NoConflict,
        NoResultedConflict,
        NotComparable,
        OrderedAreEqual,
        Repeated,
        Same,
        SameItems,
        SmallerContainedInLarger,
        TRUE,
        Win
    }
}
