/*
 * Drives filtering, export and printing for the per-diem transactions grid. BuildFilters turns the
 * edit controls into row predicates in activeFilters and hands them to ApplyFilters, which pushes
 * them to gridBinding. The rows that gridBinding returns then feed both the client export and
 * report printing. Each longer step shows a parent-locking splash and closes it before a modal
 * dialog opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing {
    internal partial class PerDiemTransactionsForm : ScannerForm {
        private void OnExportItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<TransactionSearchPerDiemDTO> rows = gridBinding.GetRows().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273722), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // Maps every grid row to its client id through the shared delegate cache, so the
            // client editor opens with those ids set as selected.
            List<int> clientIds = rows.Select(DelegateCache.Instance.GetClientIdForFilter).ToList();
            using (ClientEditForm clientForm = new ClientEditForm()) {
                clientForm.Content.SetSelectedIds(clientIds);
                // The splash closes before the editor is shown, so it covers only the row and id
                // gathering.
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(clientForm, this);
            }
        }
        private void ApplyFilters(bool saveLayout = true) {
            // Passes every predicate collected so far to the grid binding, including the one
            // carried over from the previous BuildFilters run.
            gridBinding.AddFilters(activeFilters.ToArray());
            expressGrid.SaveLayout(saveLayout);
            expressGrid.UnSelectAllRow();
        }
        private void BuildFilters() {
            SearchCriteria criteria = new SearchCriteria();
            criteria.Owner = this;
            criteria.Code = descriptionEdit.Text;
            string types = checkedListFilter.EditValue.ToString();
            // An empty checked-list value gives no type filter; otherwise "A,B" yields the two
            // types A and B.
            criteria.Types = types != string.Empty ? types.Split(',').ToList() : new List<string>();
            criteria.ClientIds = rowSelection.SelectedIdsView.ToList();
            criteria.FromDate = fromDateEdit.Value;
            criteria.ToDate = toDateEdit.Value;
            // Each criterion is added only when its control holds a value, so a blank control
            // leaves that field unrestricted.
            if (criteria.FromDate.HasValue) {
                activeFilters.Add(criteria.IsOnOrAfterFromDate);
            }
            if (criteria.ToDate.HasValue) {
                activeFilters.Add(criteria.IsOnOrBeforeToDate);
            }
            if (criteria.Code != string.Empty) {
                activeFilters.Add(criteria.MatchesCode);
            }
            if (criteria.ClientIds.Any()) {
                activeFilters.Add(criteria.MatchesClient);
            }
            if (criteria.Types.Any()) {
                activeFilters.Add(criteria.MatchesType);
            }
            ApplyFilters(false);
            // After applying, the list is reset to one predicate: defaultFilter until data has
            // been loaded, afterwards the criteria's IsSameTransaction. The next BuildFilters call
            // appends its new predicates to that seed.
            if (!isDataLoaded) {
                activeFilters = new List<Func<TransactionSearchPerDiemDTO, bool>>() {
                    defaultFilter
                };
            } else {
                activeFilters = new List<Func<TransactionSearchPerDiemDTO, bool>>() {
                    criteria.IsSameTransaction
                };
            }
        }
        private void PrintReport(Dictionary<string, object> parameters) {
            List<TransactionSearchPerDiemDTO> rows = gridBinding.GetRows().ToList();
            // An empty grid returns before any splash is shown.
            if (!rows.Any()) {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // Only rows passing IsTypeMatchingLabelCheck contribute ids to the report; when no row
            // matches, no report is created.
            if (rows.Any(DelegateCache.Instance.IsTypeMatchingLabel)) {
                IEnumerable<int> ids = rows.Where(DelegateCache.Instance.IsTypeMatchingLabelCheck).Select<TransactionSearchPerDiemDTO, int>(DelegateCache.Instance.GetLisId);
                using (ScannerForm reportForm = ReportFactory.Instance.CreateReport<int>(ids, ReportType, reportFormat, null, null, parameters)) {
                    SplashHelper.CloseSplash(true);
                    DialogResult result = WinFormsHelpers.ShowDialogTracked(reportForm, this);
                }
            }
            // Closes the splash on the path where no report was shown.
            SplashHelper.CloseSplash(true);
        }
        public IList<int> GetSelectedIds() {
            // Returns a new list copied from gridBinding's row ids.
            return gridBinding.GetRowIds().ToList();
        }
        protected override void Dispose(bool disposing) {
            // components is disposed only on explicit disposal, not during finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
