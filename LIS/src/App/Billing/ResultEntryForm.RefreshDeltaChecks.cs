using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        /// <summary>
        /// Recomputes the delta check of every loaded result when Preferences.CheckDeltaChecks is
        /// on, the same way the standard result entry does it, and refreshes the result grid.
        /// </summary>
        private void RefreshDeltaChecks(IEnumerable<OrderResultBase> loadedItems)
        {
            if (!Preferences.CheckDeltaChecks)
                return;

            using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultStandardServices>())
            {
                foreach (TestResultItem result in loadedItems.SelectMany(order => order.Results).OfType<TestResultItem>().Where(result => result.Test != null))
                {
                    var deltaCheck = new ResultDeltaCheckDTO
                    {
                        TestId = result.Test.Id,
                        Type = result.Type,
                        ResultType = result.ResultType,
                        DeltaChecks = result.Test.DeltaChecks,
                        OrderId = result.OrderId,
                        OrderCollectionDate = result.OrderCollectionDate,
                        Result = result.Result
                    };
                    services.RefreshDeltaCheck(deltaCheck);
                    // RefreshDeltaCheck fills in the DTO it is given.
                    result.DeltaCheckId = deltaCheck.DeltaCheckId;
                }
            }

            ResultData.RefreshRows();
        }
    }
}
