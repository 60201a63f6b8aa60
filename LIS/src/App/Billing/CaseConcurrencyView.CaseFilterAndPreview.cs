/*
 * Builds the row filter for result-release rows from the view's controls, opens case and
 * label-preview dialogs, and records lock owners before taking locks on rows. Each dialog method
 * shows a splash screen while its form is built, closes it, then shows the form as a tracked modal
 * dialog and disposes it afterwards. CheckConcurrency first writes the current lock owners onto
 * the items, then requests locks for the same Ids in ConcurrenceArea.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        /// <summary>
        /// Collects the conditions and joins them with And. For example, with the checkbox ticked
        /// and index 1, the result is x =&gt; !x.IsLocked &amp;&amp; x.Released. It returns null
        /// when the checkbox is clear and index 2 (or an unmatched index) is selected, so callers
        /// must accept a null filter.
        /// </summary>
        protected virtual System.Linq.Expressions.Expression<Func<ResultReleaseModel, bool>> BuildCaseFilter()
        {
            var lockedChkChecked = AutoRefreshCheck.Checked;
            var filterIndex = ViewRadioGroup.SelectedIndex;

            var filters = new List<System.Linq.Expressions.Expression<Func<ResultReleaseModel, bool>>>();
            if (lockedChkChecked)
            {
                filters.Add(x => !x.IsLocked);
            }

            switch (filterIndex)
            {
                case 0:
                    filters.Add(x => !x.Released); break;
                case 1:
                    filters.Add(x => x.Released); break;
                case 2:
                    break; //show all (released & non-released)
            }

            return !filters.Any()
                ? null
                : filters.Aggregate((a, b) => a.And(b));
        }
        internal void ShowSelectedCases(IEnumerable<int> caseIds)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);
            // The form receives a predicate on the case Id, and the splash stays up until the
            // form's constructor has finished.
            using (var caseForm = new CaseEditForm(x => caseIds.Contains(x.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(caseForm, this);
            }
        }
        protected virtual int GetMaxRowCount()
        {
            return 5000;
        }
        protected virtual void ShowPreviewReport(IEnumerable<IPreviewResultConfig> previewResultConfigs)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            // Builds the result-label report in ZPL format from the given configs.
            using (var reportForm = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(previewResultConfigs, ReportTypeEnum.CaseManagement_ResultLabel, ReportFormat.Zpl, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(reportForm, this);
            }
        }
        protected virtual void ShowPreview(IReadOnlyCollection<ResultReleaseModel> results)
        {
            // Makes one preview config per result, in the same order as the results.
            var previewResultConfigs = results.Select(x => GetPreviewConfig(x)).ToList();
            ShowPreviewReport(previewResultConfigs);
        }
        protected void CheckConcurrency(IReadOnlyCollection<ResultReleaseModel> items)
        {
            PrepareConcurrencyItems(items);

            var concurrenceKeys = DataSource.AcquireLocks<M2MOrderTest>(items.Select(x => x.Id), ConcurrenceArea).ToList();
        }

        private void PrepareConcurrencyItems(IReadOnlyCollection<ResultReleaseModel> items)
        {
            var caseIds = items.Select(x => x.Id);
            var lockedUserNames = DataSource.GetLockOwners<M2MOrderTest>(caseIds, ConcurrenceArea);
            // Each item is passed to the closure's ApplyLockedUserName, which sees the owner names
            // fetched above.
            items.ToList().ForEach(new ConcurrencyClosure { LockedUserNames = lockedUserNames }.ApplyLockedUserName);
        }
    }
}
