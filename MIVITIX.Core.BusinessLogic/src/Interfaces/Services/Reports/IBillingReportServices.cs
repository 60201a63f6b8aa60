/*
 * Declares a disposable service that builds previous ERA report rows for a set of payment ids.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Billing;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IBillingReportServices : IDisposable
    {
        IEnumerable<PreviousERAReportDTO> GetPreviousERAReport(IEnumerable<int> paymentIds);
    }
}
