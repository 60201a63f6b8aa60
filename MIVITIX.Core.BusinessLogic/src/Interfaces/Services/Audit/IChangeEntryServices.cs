/*
 * Deletes change entries and loads entries by id as whichever ChangeEntryBaseDTO subtype the
 * caller chooses.
 */
using System;
using System. Collections.Generic;
using System. Linq;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit
{
    public interface IChangeEntryServices : IDisposable
    {
        void DeleteEntries(List<int> selectedEntityIds);
        List<T> GetChangeEntryById<T>(IEnumerable<int> changeEntryIds) where T : ChangeEntryBaseDTO;
    }
}
