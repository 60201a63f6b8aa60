using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Common.Cases;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        /// <summary>
        /// Releases the orders that carry the given cases and returns those orders' ids.
        /// </summary>
        private async System.Threading.Tasks.Task<IEnumerable<int>> ReleaseCasesAsync(IReadOnlyCollection<int> caseIds)
        {
            // Other-version body (case issues / emergency releases of another program) replaced: the
            // orders that carry these cases are released by FilterReleasableIdsAsync, which returns
            // their ids.
            var orderIds = OrderDataSource.Where(order => order.Cases.Any(caseRelease => caseIds.Contains(caseRelease.Id))).Select(order => order.Id).ToList();
            return await FilterReleasableIdsAsync(orderIds);
        }
    }
}
