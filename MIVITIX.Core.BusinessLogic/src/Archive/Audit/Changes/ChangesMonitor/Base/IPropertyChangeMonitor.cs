/*
 * Contract for tracking one property of a T: StartMonitoring sets a baseline and reports its
 * values, then CheckObjectForChanges reports differences from it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Audit;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base
{
    [Obsolete("This wont be used anymore.", false)]
    public interface IPropertyChangeMonitor<T>
    {
        IEnumerable<Change> StartMonitoring(T objectToMonitor);

        IEnumerable<Change> CheckObjectForChanges();
    }
}
