/*
 * Declares a disposable statement report source with matching client and patient queries.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOStatementReport : IDisposable
    {
        /// <summary>
        /// Each statement query takes a set of ids, an optional start and end date and an open
        /// flag, and the patient query mirrors this client one.
        /// </summary>
        IEnumerable<StatementDTO> GetClientStatement(IEnumerable<int> ClientIds, DateTime? startDate, DateTime? endDate, bool open);
        IEnumerable<StatementDTO> GetPatientStatement(IEnumerable<int> PatientIds, DateTime? startDate, DateTime? endDate, bool open);
    }
}
