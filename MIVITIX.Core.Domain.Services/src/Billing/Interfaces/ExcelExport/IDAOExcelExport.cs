/*
 * Supplies queryable ExcelExportDataDTO rows for export over IDAO<Order>. It has two reads,
 * GetOrderBaseData and GetRequisitionBaseData, and both take the same set of order ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.ExcelExport
{
    public interface IDAOExcelExport : IDAO<Order>, IDisposable
    {
        IQueryable<ExcelExportDataDTO> GetOrderBaseData(IEnumerable<int> orderIds);
        IQueryable<ExcelExportDataDTO> GetRequisitionBaseData(IEnumerable<int> orderIds);
    }
}
