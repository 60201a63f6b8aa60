/*
 * Declares a disposable report source whose single GetItems call maps order ids to SendOutDTO
 * rows.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOSendOutReport : IDisposable
    {
        IEnumerable<SendOutDTO> GetItems(IEnumerable<int> orderIds);
    }
}
