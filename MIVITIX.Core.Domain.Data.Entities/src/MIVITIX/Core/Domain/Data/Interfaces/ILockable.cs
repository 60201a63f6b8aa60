using System;

namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record that one user locks while editing it; a null LockTime means unlocked.
    /// </summary>
    public interface ILockable
    {
        DateTime? LockTime { get; set; }
    }
}
