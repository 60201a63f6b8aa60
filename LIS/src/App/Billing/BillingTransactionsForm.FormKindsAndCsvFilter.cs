/*
 * Reads codes from a CSV source, trims them and removes duplicates, then resolves them to ids
 * through parallel loads. It narrows the main grid to rows whose column, named by a resource
 * string, matches one of those ids. A splash form shows while this runs.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Billing.HL7;
using SortOrder = DevExpress.Data.ColumnSortOrder;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        internal enum FormKinds
        {
            Off = 0,
            On = 1
        }

        private async void ApplyCsvCodeFilter(bool refresh)
        {
            var codes = LIS.Utils.CsvUtils.GetCsvCodes();

            if (codes != null && codes.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // Drops blank entries and trims the rest, then removes duplicates ignoring case: "
                // A1", "a1 ", "" leave only "A1".
                codes = codes
                    .Where(code => !string.IsNullOrWhiteSpace(code))
                    .Select(code => code.Trim())
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToList();

                if (!codes.Any())
                {
                    SplashHelper.CloseSplash(true);
                }
                else
                {
                    // Each group that Split(50) yields is loaded concurrently, and Task.WhenAll
                    // waits for every load.
                    var idBatches = (await Task.WhenAll(
                        codes.Split(50).ToList().Select(chunk => DelegateCache.Instance.LoadIdsAsync2(chunk))
                    )).ToList();

                    // The same id can come back from different groups, so the merged list is
                    // deduplicated.
                    var ids = idBatches.SelectMany(batch => batch)
                        .Distinct()
                        .ToList();

                    // With no ids found, the grid's current filter is left as it was.
                    if (!ids.Any())
                    {
                        SplashHelper.CloseSplash(true);
                    }
                    else
                    {
                        var filter = new InOperator(ResourceStrings.GetString2(82514), ids);
                        // Replaces the whole active filter rather than adding to it.
                        reportGrid.MainGridView.ActiveFilterCriteria = filter;
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
