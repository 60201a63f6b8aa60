/*
 * Sets up the form's result grids and two call-order actions. Each Initialize method binds a grid
 * control to a builder for result DTOs and passes a column-setup callback. Most of them then make
 * the builder editable, and every one wires row selection and print handlers. GetCallOrderIds and
 * OnShowCallOrdersClick gather distinct call rule values from grid rows. LoadToxicologyResults
 * must run before GetToxicologyText, because the latter returns the texts it stores.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// Reads every row from mainGridLoader. Standard results count only when reportable, while
        /// microbiology results are all taken unfiltered. Distinct merges ids that several results
        /// share, so ids 4, 7 and 7 come back as 4 and 7.
        /// </summary>
        private List<int> GetCallOrderIds()
        {
            var orders = mainGridLoader.GetRows().ToList();
            var results = orders.SelectMany(t => t.Results).Where(t => t.IsReportable).ToList();
            var microResults = orders.SelectMany(t => t.MicrobiologyResults).ToList();
            // Results with a null CallRules are skipped, so an order without call orders
            // adds nothing instead of throwing.
            var ids = results.Where(t => t.CallRules != null).SelectMany(t => t.CallRules).Select(t => t.CallRuleId).ToList();
            // Microbiology results get the same null guard on CallRules as the standard ones
            // above.
            ids.AddRange(microResults.Where(t => t.CallRules != null).SelectMany(t => t.CallRules).Select(t => t.CallRuleId).ToList());
            return ids.Distinct().ToList();
        }

        private void OnOpenPageClick(object sender, ItemClickEventArgs e)
        {
            // The splash locks the parent while CallOrdersForm is constructed and is closed before
            // the form is shown through ShowModeless.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255501), false, false, ParentFormState.Locked);
            CallOrdersForm subscriptionForm = new CallOrdersForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(subscriptionForm, this, false, false);
        }

        private void InitializeOrderGrid()
        {
            // Unlike most of the grids below, this builder is not switched out of read-only mode.
            releasedResults = pendingResultsGrid.CreateGridBuilder<OrderResultDTO>(InitializeOrderGrid);
            pendingResultsGrid.RowSelected += releasedResults_ListSelected;
            pendingResultsGrid.OnPrintClick(PrintReleasedResults);
        }

        private void InitializeOrderResultGrid()
        {
            validatedResults = standardTestsGrid.CreateGridBuilder<OrderResultDTO>(InitializeSortedOrderGrid);
            validatedResults.SetReadOnly(false);
            standardTestsGrid.RowSelected += validatedResults_ListSelected;
            standardTestsGrid.OnPrintClick(PrintValidatedResults);
        }

        private void InitializeSecondaryResultGrid()
        {
            amendedResults = pathologyGrid.CreateGridBuilder<OrderResultDTO>(BuildOrderGrid);
            amendedResults.SetReadOnly(false);
            pathologyGrid.RowSelected += amendedResults_ListSelected;
            pathologyGrid.OnPrintClick(PrintAmendedResults);
        }

        private void LoadToxicologyResults()
        {
            ResultRulesSettings toxTestResultConstraintDTO = SettingsStore.GetResultSetting();
            // A null setting falls back to the matching Rx text, but an empty string from settings
            // is kept as it is.
            consistentToxicologyText = toxTestResultConstraintDTO.ConsistentToxicology ?? RxVerifiedText;
            inconsistentToxicologyText = toxTestResultConstraintDTO.InconsistentToxicology ?? RxNotVerifiedText;
        }

        private string GetToxicologyText(string value)
        {
            // The value must be non-null, since Equals is called on it. The comparison is the
            // ordinal, case-sensitive string Equals. Any value other than the two Rx texts yields
            // an empty string.
            if (value.Equals(RxVerifiedText))
                return consistentToxicologyText;
            else if (value.Equals(RxNotVerifiedText))
                return inconsistentToxicologyText;
            return string.Empty;
        }

        private void InitializeCallOrderGrid()
        {
            reviewedResults = callOrderGrid.CreateGridBuilder<OrderResultDTO>(BuildSortedGrid2);
            reviewedResults.SetReadOnly(false);
            callOrderGrid.RowSelected += gridWorkListAll_ListSelected;
            callOrderGrid.OnPrintClick(PrintReviewedResults);
        }

        private void OnShowCallOrdersClick(object sender, ItemClickEventArgs e)
        {
            // Here the splash is tied to ParentForm, while OnOpenPageClick passes this.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(256802), false, false, ParentFormState.Locked);
            var result = reviewedResults.GetRows();
            // Unlike the helpers above, there is no null check on CallRules here, so a
            // result with a null collection would throw.
            var ids = result.SelectMany(t => t.CallRules).Select(t => t.Id).Distinct();
            // This reads the rule's Id, not the CallRuleId that GetCallOrderIds uses. The list is
            // built once so that Any and the editor see the same ids. An empty list closes the
            // splash and returns without opening an editor.
            var orderIds = ids.ToList();
            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            CallRuleEditor defaultCopyAccessionForm = new CallRuleEditor(orderIds);
            // The splash covers only the editor's construction. The editor is then shown with
            // ParentForm as its owner.
            SplashHelper.CloseSplash(true);
            defaultCopyAccessionForm.Show(ParentForm);
        }

        private void InitializeTertiaryResultGrid()
        {
            pendingResults = generalResultsGrid.CreateGridBuilder<OrderResultDTO>(BuildSortedGrid);
            pendingResults.SetReadOnly(false);
            generalResultsGrid.RowSelected += pendingResults_ListSelected;
            generalResultsGrid.OnPrintClick(PrintPendingResults);
        }

        private void InitializeQuaternaryResultGrid()
        {
            archivedResults = toxicologyGrid.CreateGridBuilder<OrderResultDTO>(ConfigureGrid);
            archivedResults.SetReadOnly(false);
            toxicologyGrid.RowSelected += archivedResults_ListSelected;
            toxicologyGrid.OnPrintClick(PrintArchivedResults);
        }

        private void InitializeMicrobiologyGrid()
        {
            // This builder is typed on OrderMicrobiologyResultDTO rather than OrderResultDTO, and
            // like the order grid it gets no SetReadOnly call.
            microbiologyResults = microbiologyGrid.CreateGridBuilder<OrderMicrobiologyResultDTO>(BuildMicrobiologyGrid);
            microbiologyGrid.RowSelected += microbiologyResults_ListSelected;
            microbiologyGrid.OnPrintClick(PrintMicrobiologyResults);
        }
    }
}
