/*
 * Declares a disposable report source that builds AbnDTO rows from either order ids or requisition
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN;



namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOAbnReport : IDisposable
    {
        /// <summary>
        /// Both methods return the same row type, so either result can feed one report.
        /// </summary>
        IEnumerable<AbnDTO> GetOrderItems(IEnumerable<int> orderIds);
        IEnumerable<AbnDTO> GetRequisitionItems(IEnumerable<int> requisitionIds);
    }
}
