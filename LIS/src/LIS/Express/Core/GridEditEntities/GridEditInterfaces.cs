namespace LIS.Express.Core.GridEditEntities
{
    /// <summary>
    /// Contract for rows that can be moved inside a grid
    /// </summary>
    public interface IGridIndexable
    {
        /// <summary>
        /// Moves this row one position up in the grid order.
        /// </summary>
        void MoveUp();

        void MoveDown();
    }

    /// <summary>
    /// Contract for entities that can be locked by a user
    /// </summary>
    public interface ILockeable
    {
        /// <summary>
        /// User name of whoever holds the lock.
        /// </summary>
        string LockedUserName { get; set; }

        /// <summary>
        /// Read only here; the lock state cannot be set through this contract.
        /// </summary>
        bool IsLocked { get; }
    }
}
