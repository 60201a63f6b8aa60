/*
 * Declares a disposable service that builds patient statements for patient ids, a nullable date
 * range and an open flag.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IStatementReportServices : IDisposable
    {
        IEnumerable<StatementDTO> GetPatientStatement(
            IEnumerable<int> patientIds, 
            DateTime? startDate, 
            DateTime? endDate,
            bool open
        );
    }
}
