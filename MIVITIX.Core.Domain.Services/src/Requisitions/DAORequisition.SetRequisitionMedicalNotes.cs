/*
 * Loads one requisition by id, overwrites its medical notes with the given text and saves that
 * change straight away through the shared context.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Inventory;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Extensions;
using System.Data.Entity;
using Z.EntityFramework.Extensions;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        /// <summary>
        ///     Set the medical notes for given requisition id
        /// </summary>
        public void SetRequisitionMedicalNotes(int requisitionId, string medicalNotes)
        {
            var requisition = GetById(requisitionId);
            // The new text replaces the old notes outright rather than appending to them, so
            // passing null or an empty string clears what was stored.
            requisition.MedicalNotes = medicalNotes;

            // The requisition is marked as updated before the commit so that the commit includes
            // this change.
            _context.Update(requisition);
            _context.BulkCommit(true);
        }
    }
}
