/*
 * Reads and updates requisitions: it links them to orders, marks them collected, tracks their ABN
 * status and builds picker and order-list views. Writes go through _context.Update, which takes a
 * predicate and an initializer naming only the properties to set. Picker queries share
 * ProjectionPicker and stay as IQueryable. GetOrderRequition runs its query at once and returns a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        public bool IsConvertedRequisition(int requisitionId, out string code)
        {
            // A requisition counts as converted when some Order's RelatedEntryId points to it; the
            // first such order found is used.
            var order = _context.GetRepository<Data.Entities.OrderEntry.Order>().GetAll(true).FirstOrDefault(x => x.RelatedEntryId.HasValue && x.RelatedEntryId.Value == requisitionId);
            // With no linked order, the out code is an empty string and the method returns false.
            code = order?.CodeValue ?? string.Empty;
            return order != null;
        }

        public void SetRelatedEntry(int requisitionId, int orderId)
        {
            // Only RelatedEntryId appears in the initializer, so no other column of the matching
            // requisition is written.
            _context.Update<Requisition>(x => x.Id == requisitionId,
                req => new Requisition()
                {
                    RelatedEntryId = orderId
                });
        }

        public void SetRequisitionAsDone(int requisitionId, LocationType locationType, int userId)
        {
            // Sets Status to Collected for the matching id.
            _context.Update<Requisition>(x => x.Id == requisitionId,
                req => new Requisition()
                {
                    Status = RequisitionStatus.Collected
                });
        }

        public IQueryable<Requisition> GetAllRequisitionWithAbn()
        {
            // Keeps every requisition whose ABNStatus is anything but None.
            return GetAll(true).Where(x => x.ABNStatus != ABNStatus.None);
        }

        public void UpdateAbnStatus(IEnumerable<int> requisitionIds, ABNStatus status)
        {
            // One bulk update for all listed ids. An empty list matches no rows.
            _context.Update<Requisition>(x => requisitionIds.Contains(x.Id), requisition => new Requisition
            {
                ABNStatus = status
            });
        }

        public ABNStatus GetRequisitionAbnStatus(int requisitionId)
        {
            return _context.GetRepository<Requisition>().GetById(requisitionId).ABNStatus;
        }

        public IQueryable<RequisitionPickerDTO> GetPickerRequisitionByIds(IEnumerable<int> requisitionIds)
        {
            // ProjectionPicker() returns a function, which is applied to the filtered query to
            // give RequisitionPickerDTO rows.
            return ProjectionPicker()(GetAll(true).Where(x => requisitionIds.Contains(x.Id)));
        }

        public IQueryable<RequisitionPickerDTO> GetPickerRequisitionByCaseId(int caseId)
        {
            // Flattens the Requisitions of the case with this id. An unknown id yields an empty
            // query.
            var aa = _context.GetRepository<Data.Entities.Common.Cases.Case>().GetAll(false)
                      .Where(x => x.Id == caseId)
                      .SelectMany(x => x.Requisitions);

            return ProjectionPicker()(aa);
        }

        public IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> orderIds)
        {
            // The ids given are matched against the requisition's own Id.
            IQueryable<Requisition> query = GetAll(false).Where(t => orderIds.Contains(t.Id));

            return query.Select(t => new OrderRequisitionDTO
            {
                Id = t.Id,
                Code = t.CodeValue,
                Client =  t.PatientClient.Name,
                Unit = t.PatientRoom != null ? t.PatientRoom.Unit.Name : String.Empty,
                LastName = t.PatientLastName,
                FirstName = t.PatientFirstName,
                BirthDate = t.Patient.BirthDate,
                PatientCode = t.Patient.Code,
                OrderDate = t.OrderDate,
                Comments = t.ReportComment,
                RStatus = t.Status,
                CollectionDate = (DateTime?)t.CollectionDate,
                IsRequisition = true
            }).ToList();
        }
    }
}
