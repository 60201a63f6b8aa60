using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        /// <summary>
        /// The tests of a panel: every child test linked to it (TestService.GetTestChildren), read
        /// as TestItem rows through the test service. A panel with no children gives an empty list.
        /// </summary>
        private static List<TestItem> GetPanelTests(int panelId)
        {
            using (var testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
            {
                List<int> childIds = testService.GetTestChildren(panelId).Distinct().ToList();
                if (!childIds.Any())
                {
                    return new List<TestItem>();
                }

                return testService.Filter<TestDTO>(test => childIds.Contains(test.Id))
                    .ProjectTo<TestItem>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }
        }
    }
}
