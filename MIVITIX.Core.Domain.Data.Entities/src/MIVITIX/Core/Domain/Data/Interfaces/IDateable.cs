using System;

namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record whose creation and last modification times the unit of work stamps on save.
    /// </summary>
    public interface IDateable
    {
        DateTime? CreatedDate { get; set; }
        DateTime? LastModifiedDate { get; set; }
    }
}
