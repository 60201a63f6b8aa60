using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;

namespace App.Billing
{
    internal partial class RequisitionScanForm
    {
        /// <summary>
        /// Turns one released requisition into its order in the profile's database, with the dates
        /// chosen on the form. A requisition that is not New gives no order and fails, so the caller
        /// logs it and leaves it out of the converted ids.
        /// </summary>
        private sealed class RequisitionItemWorker
        {
            internal RequisitionToOrderParameter Parameter;

            internal void RunConversion()
            {
                using (IUnitOfWork unitOfWork = new SqlProviderService(Parameter.LISConnectionString).Create())
                {
                    Requisition requisition = unitOfWork.GetRepository<Requisition>().GetById(Parameter.Id);
                    var order = OrderHelper.GetOrderFromRequisition(unitOfWork, requisition)
                        ?? throw new System.InvalidOperationException("Requisition " + Parameter.Id + " is not new.");
                    order.CollectionDate = Parameter.CollectionDateTime ?? order.CollectionDate;
                    order.ReceivedDate = Parameter.ReceivedDateTime ?? order.ReceivedDate;
                    unitOfWork.Insert(order);
                    unitOfWork.Commit();
                }
            }
        }
    }
}
