/*
 * Deletes change-detail entries for the selected ids and is disposable.
 */
using System;
using System.Collections.Generic;

using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IChangeDetailEntryServices : IDisposable
    {
        void DeleteEntries(List<int> selectedEntityIds);
    }
}
