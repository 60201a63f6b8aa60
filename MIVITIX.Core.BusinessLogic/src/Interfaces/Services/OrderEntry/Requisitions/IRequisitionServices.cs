/*
 * Disposable contract for extended requisition views by id, one requisition's signed data and
 * medical notes, and reading and replacing additional fee ids across a batch of requisitions.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions
{
    public interface IRequisitionServices : IDisposable
    {
        IList<RequisitionViewExtendedDTO> GetById(IEnumerable<int> reqIds);
        RequisitionSignedDTO GetRequisitionSigned(int reqId);
        string GetRequisitionMedicalNotes(int requisitionId);
        void UpdateRequisitionAdditionalFees(IEnumerable<int> reqIds, IEnumerable<int> selectedIds);
        IEnumerable<int> GetAdditionalFeeIdsByRequisitionIds(IEnumerable<int> reqIds);
    }
}
