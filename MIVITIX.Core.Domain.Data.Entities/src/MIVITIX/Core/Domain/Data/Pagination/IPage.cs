namespace MIVITIX.Core.Domain.Data.Pagination
{
    /// <summary>
    /// One page of items with its position and row bounds, as the grid pager shows it; the members
    /// are those of IPageItems.
    /// </summary>
    public interface IPage<out T> : IPageItems<T>
    {
    }
}
