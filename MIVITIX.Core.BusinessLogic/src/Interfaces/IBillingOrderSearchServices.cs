using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    /// <summary>
    /// Contract that BillingOrderSearchServices implements.
    /// </summary>
    public interface IBillingOrderSearchServices : ISearchOperationService<BillingOrderSearchDTO>
    {
        IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags);
        IQueryable<int> GetOrderHoldBillingToFilter();
        IQueryable<int> GetOrderHoldResultToFilter();
        IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds);
        IQueryable<int> GetOrderTestToFilter(IEnumerable<int> testIds);
        IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types);
        IQueryable<int> GetPendingPatientResponsabilityFilter();
        IEnumerable<BillingOrderSearchDTO> GetById(IEnumerable<int> ids);
    }
}
