/*
 * Declares a disposable source of base-info DTOs for active medications, returned as a query that
 * can still be composed.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Medications;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    public interface IOrderMedicationServices : IDisposable
    {
        IQueryable<MedicationBaseInfoDTO> GetActiveMedicationsBaseInfo();
    }
}
