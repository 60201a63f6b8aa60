namespace MIVITIX.Core.Domain.Data
{
    /// <summary>
    /// Sort order of a query or grid column; the default is no order. Asc and Desc are the short
    /// names of the same two values.
    /// </summary>
    public enum SortingDirection
    {
        Unspecified = 0,
        Ascending = 1,
        Asc = Ascending,
        Descending = 2,
        Desc = Descending
    }
}
