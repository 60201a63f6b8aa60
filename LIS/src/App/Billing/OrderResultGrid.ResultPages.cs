/*
 * Fills the result tab pages of an order grid from a list of orders and handles the actions taken
 * on them. Standard results are split into several lists by DelegateCache predicates, and
 * microbiology results are kept in a separate list. Only pages with rows are shown, and each list
 * is bound to its own grid with checkbox selection hidden. The class also resets the pages, shows
 * the outcome of sending a report, collects ids across the bound sets, and opens a call-rule
 * editor for the rows selected in the active grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        private void PopulateResultPages(IList<OrderDTO> orderList)
        {
            // Every list except microbiology and call orders is derived from standardResults, so a
            // result matching several predicates appears on several pages.
            var standardResults = orderList.SelectMany(order => order.Results).Where(DelegateCache.Instance.IsStandardTest).ToList();
            var specialResults = standardResults.Where(DelegateCache.Instance.IsSpecialTestType).ToList();
            var batchResults = standardResults.Where(DelegateCache.Instance.IsNumericBatchTest).ToList();
            var microbiologyList = orderList.SelectMany(order => order.MicrobiologyResults).ToList();
            var qualitativeResults = standardResults.Where(DelegateCache.Instance.IsQualitativeTest).ToList();
            var nonTextResults = standardResults.Where(DelegateCache.Instance.RequiresNonTextResult).ToList();
            var textResults = standardResults.Where(DelegateCache.Instance.IsTextResult).ToList();
            var callOrderResults = standardResults.Where(DelegateCache.Instance.HasOrderCallRules).ToList();
            // Call-order rows combine standard results that have order call rules with
            // microbiology results that have call rules, converted to order results so both fit
            // one grid.
            callOrderResults.AddRange(microbiologyList.Where(DelegateCache.Instance.HasMicrobiologyCallRules).Select(DelegateCache.Instance.ConvertToOrderResult));
            bool hasSpecial = specialResults.Any();
            bool hasMicrobiology = microbiologyList.Any();
            bool hasBatch = batchResults.Any();
            bool hasQualitative = qualitativeResults.Any();
            bool hasNonText = nonTextResults.Any();
            bool hasText = textResults.Any();
            // The call-orders page is shown even when its list is empty, while each other page is
            // shown only if its list has rows.
            this.callOrdersTabPage.PageVisible = true;
            generalTabPage.PageVisible = hasSpecial;
            pendingResultsTabPage.PageVisible = hasQualitative;
            microbiologyTabPage.PageVisible = hasMicrobiology;
            toxicologyTabPage.PageVisible = hasBatch;
            standardTestsTabPage.PageVisible = hasNonText;
            pathologyTabPage.PageVisible = hasText;
            reviewedResults.BindRows(callOrderResults);
            callOrderGrid.SetCheckBoxSelectionVisible(false);
            callOrderGrid.UnSelectAllRow();
            // A list is bound only when it has rows, so for an empty list this method leaves that
            // grid's binding unchanged and just hides its page.
            if (hasSpecial)
            {
                pendingResults.BindRows(specialResults);
                generalResultsGrid.SetCheckBoxSelectionVisible(false);
                generalResultsGrid.UnSelectAllRow();
            }
            if (hasMicrobiology)
            {
                microbiologyResults.BindRows(microbiologyList);
                microbiologyGrid.SetCheckBoxSelectionVisible(false);
                microbiologyGrid.UnSelectAllRow();
            }
            if (hasBatch)
            {
                archivedResults.BindRows(batchResults);
                toxicologyGrid.SetCheckBoxSelectionVisible(false);
                toxicologyGrid.UnSelectAllRow();
            }
            if (hasQualitative)
            {
                releasedResults.BindRows(qualitativeResults);
                pendingResultsGrid.SetCheckBoxSelectionVisible(false);
                pendingResultsGrid.UnSelectAllRow();
            }
            if (hasNonText)
            {
                validatedResults.BindRows(nonTextResults);
                standardTestsGrid.SetCheckBoxSelectionVisible(false);
                standardTestsGrid.UnSelectAllRow();
            }
            if (hasText)
            {
                amendedResults.BindRows(textResults);
                pathologyGrid.SetCheckBoxSelectionVisible(false);
                pathologyGrid.UnSelectAllRow();
            }
            // The call-orders tab is selected because it is the only page that is always visible.
            resultTabs.SelectedTabPage = callOrdersTabPage;
        }

        private void RunOnUiThread()
        {
            InvokeOnUiThread3(new Action(RefreshSelections));
        }

        /// <summary>
        /// The destination picker and entity selection are cleared first and the pages next, so the
        /// selection refresh runs after every clear.
        /// </summary>
        private void ResetPages()
        {
            this.destinationPicker.Clear();
            this.gridEditEntity.UnSelectAllRow();
            this.ClearPages();
            this.RunOnUiThread();
        }

        private void ShowReportSentResult(bool success)
        {
            // Returns early because the dialog is shown with this form as owner, and the form may
            // already be closing when the send finishes.
            if (Disposing || IsDisposed)
            {
                return;
            }
            if (success)
            {
                MessageDialogs.ShowMessage(() => Resources.SuccessfulReportSent, ReviewStage.Draft, System.Windows.Forms.MessageBoxButtons.OK, "", this);
                return;
            }
            MessageDialogs.ShowMessage(() => Resources.ReportSendingError, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this);
        }

        private IEnumerable<int> GetAllSelectedIds()
        {
            // Row ids come from five of the bound sets: pending, released, validated, microbiology
            // and archived. The reviewed and amended sets are not included.
            return pendingResults.GetRowIds().Concat(this.releasedResults.GetRowIds()).Concat(this.validatedResults.GetRowIds()).Concat(this.microbiologyResults.GetRowIds()).Concat(this.archivedResults.GetRowIds());
        }

        private IEnumerable<int> GetAllResultIds()
        {
            // Each set contributes a different id property, in the order pending, released,
            // validated, microbiology and archived.
            return this.pendingResults.GetRows().Select(pendingRow => pendingRow.IdApprovedResult).Concat(this.releasedResults.GetRows().Select(releasedRow => releasedRow.IdFinalResult)).Concat(this.validatedResults.GetRows().Select(validatedRow => validatedRow.IdAntibioticResult)).Concat(this.microbiologyResults.GetRows().Select(microbiologyRow => microbiologyRow.IdAntimicrobialResult)).Concat(this.archivedResults.GetRows().Select(archivedRow => archivedRow.IdOrderResult));
        }

        private void OnSelectResultsClick(object sender, ItemClickEventArgs e)
        {
            var activeGrid = this.GetActiveGrid();
            if (activeGrid == null)
            {
                return;
            }
            // The selected ids are copied into a list once, so the Contains check on the next line
            // does not enumerate the grid again for every result.
            var selectedIds = activeGrid.SelectedEntityIds.ToList();
            // Only the orders' Results are searched, so ids from MicrobiologyResults find no match
            // here.
            var selectedResults = this.orders.SelectMany(order => order.Results).Where(result => selectedIds.Contains(result.IdOrderResult)).ToList();
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(256802), false, false, ParentFormState.Locked);
            // Distinct makes a call rule shared by several selected results reach the editor once.
            // For example, two results both linked to rule 7 yield the single id 7.
            var callRuleIds = selectedResults.SelectMany(result => result.CallRules)
                .Select(callOrderResult => callOrderResult.Id).Distinct().ToList();
            // When no call rules are found, the splash is closed and the method returns without
            // opening the editor, showing checkboxes or updating the bar items.
            if (!callRuleIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            var editor = new CallRuleEditor(callRuleIds);
            editor.Show(ParentForm);
            // Checkbox selection is turned back on for the active grid only after the editor has
            // opened.
            activeGrid.SetCheckBoxSelectionVisible(true);
            UpdateOrderBarItems(activeGrid, selectedResults);
            SplashHelper.CloseSplash(true);
        }
    }
}
