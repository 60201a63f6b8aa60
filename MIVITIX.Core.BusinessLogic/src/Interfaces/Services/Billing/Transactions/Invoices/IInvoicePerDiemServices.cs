/*
 * Disposable per diem contract. One read returns PatientPerDiemDTO items for one client between a
 * start and end date. Another returns a CreateConfigPerDiemDTO for a set of order ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IInvoicePerDiemServices : IDisposable
    {
        IEnumerable<PatientPerDiemDTO> GetPatientPerDiem(int clientId, DateTime startDate, DateTime endDate);
        CreateConfigPerDiemDTO GetCreateConfigPerdiem(IEnumerable<int> orderIds);
    }

}
