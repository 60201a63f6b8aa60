using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    /// <summary>
    /// Contract that ToxicologyOrderSearchServices implements.
    /// </summary>
    public interface IToxicologyOrderSearchServices : ISearchOperationService<ToxicologyOrderDTO>
    {
        IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags);
        IQueryable<int> GetOrderHoldBillingToFilter();
        IQueryable<int> GetOrderHoldResultToFilter();
        Expression<Func<ToxicologyOrderDTO, bool>> GetOrderPendingResult();
        IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds);
        IQueryable<int> GetOrderTestToFilter(Dictionary<int, TestStatus> dictionary);
        Expression<Func<ToxicologyOrderDTO, bool>> GetOrdersCodeRangeToFilter(string codeFrom, string codeTo);
        IQueryable<int> GetOrdersEmployeeToFilter(IEnumerable<int> ids);
        Expression<Func<ToxicologyOrderDTO, bool>> GetOrdersInstrumentToFilter(IEnumerable<string> instruments);
        Expression<Func<ToxicologyOrderDTO, bool>> GetOrdersWorksheetToFilter(IEnumerable<int> worksheetIds);
    }
}
