/*
 * Assigns a collector, either a lab employee id or a free-text external name, to a batch of
 * requisitions or orders in one bulk update and then commits it. The constructor fixes the ids and
 * the target entity, and SetCollectedBy passes straight through to UpdateCollectedBy.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.RequisitionSave
{
    [Obsolete("This wont be used anymore.")]
    public class MultipleEmployeeSave
    {
        private readonly int[] _ordersIds;
        private bool _isRequisition;

        public MultipleEmployeeSave(int[] ids, bool isRequisition = true)
        {
            _ordersIds = ids;
            _isRequisition = isRequisition;
        }

        public void SetCollectedBy(int? employeeId, string nonLabEmployee, IUnitOfWork context)
        {
            UpdateCollectedBy(employeeId, nonLabEmployee, context);
        }

        private void UpdateCollectedBy(int? employeeId, string nonLabEmployee, IUnitOfWork context)
        {
            // Server time is read once, so every row in the batch gets the same LastModifiedDate.
            var dateNow = context.GetServerTime();

            // Both branches set the same three fields and differ only in the entity type that the
            // id predicate runs against.
            if (_isRequisition)
            {
                context.Update<Requisition>(
                    t => _ordersIds.Contains(t.Id), o => new Requisition
                    {
                        CollectedById = employeeId,
                        ExternalCollectedBy = nonLabEmployee,
                        LastModifiedDate = dateNow
                    });
            }
            else
            {
                context.Update<Order>(
                    t => _ordersIds.Contains(t.Id), o => new Order
                    {
                        CollectedById = employeeId,
                        ExternalCollectedBy = nonLabEmployee,
                        LastModifiedDate = dateNow
                    });
            }

            // The commit runs after either branch, so the bulk update is saved in the same call.
            context.Commit(true);
        }
    }
}
