using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Rules;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        /// <summary>
        /// Adds the custom reports included in report rules to the standard ones, each as a
        /// definition of the custom-report category (DelegateCache.ToReportDefinition).
        /// </summary>
        private void LoadIncludedReports()
        {
            using (var service = providerService.Create<CustomReportService>())
            {
                includedReports.AddRange(service.GetIncludedInReportRules().Select(DelegateCache.Instance.ToReportDefinition).ToList());
            }
        }

        /// <summary>
        /// The report rules of the selected grid rows; rows the grid has not loaded yet are
        /// skipped.
        /// </summary>
        private IEnumerable<ReportRuleDTO> GetSelectedRules()
        {
            var lookup = new GridRowLookup { View = reportGrid.MainGridView };
            return lookup.View.GetSelectedRows()
                .Select(lookup.GetRowByHandle)
                .Where(DelegateCache.Instance.IsLoaded)
                .Select(DelegateCache.Instance.GetReportRule)
                .ToList();
        }
    }
}
