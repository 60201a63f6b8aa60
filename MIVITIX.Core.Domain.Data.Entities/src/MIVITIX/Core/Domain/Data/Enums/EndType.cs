namespace MIVITIX.Core.Domain.Data.Enums
{
    /// <summary>
    /// Values of Scheduler.EndType, which is stored as a plain int: how a schedule ends.
    /// </summary>
    public static class EndType
    {
        public const int NoEndDate = 0;

        /// <summary>Ends after Scheduler.After occurrences.</summary>
        public const int NoOfOccurency = 1;

        /// <summary>Ends on Scheduler.EndDate.</summary>
        public const int EndDate = 2;
    }
}
